/*
 * Hosts a WinForms editor for flash animation data built from the active PowerPoint presentation.
 * It shows a tree of animation nodes, a preview picture box and tabs of pickers, combo boxes and
 * check boxes. Construction goes through Create, which builds the designer controls, fills the
 * combo boxes with their fixed choices and then attaches every event handler, in that order.
 * Loading asks FlashExporter for a FlashAnimationSource from the presentation and passes it to
 * LoadTree; applying saves the current node and hands currentSource back to FlashExporter. Both
 * long operations report through the shared progress label and the UpdateProgress callback.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lib6FlashAnimation;
using SyvoMex;
using SyvoMex.TaldeMexManage.FlashAnimation;

using TaldeMex.Common;
using TaldeMex.PocketUIDlgs.PocketFlash;

using AnimationModels;
using PowerPointTools2;
using PresentationFlashExport;

namespace FlashAnimationEditor
{
    internal partial class FlashAnimationForm : App.Common.TitleBarForm
    {
        private RectangleF highlightRect = RectangleF.Empty;
        private RectangleF dragBounds = RectangleF.Empty;
        private float rotationAngle;
        /// <summary>
        /// Source that the apply handler passes to FlashExporter.ApplyAnimationTags; while it is
        /// null, that handler does nothing at all, not even saving the node.
        /// </summary>
        private FlashAnimationSource currentSource;
        /// <summary>
        /// While true, picker clicks are ignored for every mouse button, so neither saving nor
        /// showing node details can start from a picker.
        /// </summary>
        private bool isLocked;
        private TreeNode anchorNode;
        /// <summary>
        /// Reset to an empty string at the start of each load from the presentation, before the new
        /// source is built.
        /// </summary>
        private string captionText = string.Empty;
        private int dragIndex;
        private PointF dragStart = PointF.Empty;
        private PointF dragCurrentPoint = PointF.Empty;
        private bool isDragging;
        private bool isDraggingStartHandle = true;

        /// <summary>
        /// Holds the designer's components; this field and the control fields below are assigned
        /// when InitializeComponent runs, so none of them can be used before that call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SyvoMex.PocketControls.PaButton.PaStyleButton importButton;
        private System.Windows.Forms.TreeView animationTree;
        private System.Windows.Forms.GroupBox treeGroup;
        private System.Windows.Forms.PictureBox previewBox;
        private Labels.DefaultLabel progressLabel;
        private SyvoMex.PocketControls.PaButton.PaStyleButton clearButton;
        private System.Windows.Forms.ContextMenuStrip treeContextMenu;
        private System.Windows.Forms.ToolStripMenuItem expandMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collapseMenuItem;
        private StyledTabControls.StyledTabControl detailTabs;
        private System.Windows.Forms.TabPage generalTab;
        private System.Windows.Forms.TabPage effectsTab;
        private System.Windows.Forms.TabPage motionTab;
        private System.Windows.Forms.TabPage picturePage;
        private App.Layout.DesignPanel slideShowButton;
        private App.TextInput.PlaceholderTextBox durationSelector;
        private Labels.DefaultLabel speedPicker;
        private Labels.DefaultLabel delayPicker;
        private App.Layout.DesignPanel previewPictureButton;
        private App.Layout.DesignPanel stopPictureButton;
        private App.TextInput.PlaceholderTextBox effectSelector;
        private Labels.DefaultLabel directionPicker;
        private Controls2.NumericUpDown2 textQtyBox;
        private Controls2.NumericUpDown2 pictureQtyBox;
        private Labels.DefaultLabel fadePicker;
        private Labels.DefaultLabel easingPicker;
        private App.Layout.DesignPanel resetButton;
        private Controls.FlatComboBox slideTypeBox;
        private Labels.DefaultLabel slidePicker;
        private App.TextInput.PlaceholderTextBox rateSelector;
        private App.TextInput.PlaceholderTextBox intervalSelector;
        private Labels.DefaultLabel distancePicker;
        private Labels.DefaultLabel anglePicker;
        private Labels.DefaultLabel scalePicker;
        private App.TextInput.PlaceholderTextBox colorSelector;
        private Labels.DefaultLabel brightnessPicker;
        private Labels.DefaultLabel contrastPicker;
        private System.Windows.Forms.TextBox nameTextBox;
        private SyvoMex.PocketControls.PaButton.PaStyleButton browseButton;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.TextBox pictureFilesBox;
        private SyvoMex.PocketControls.PaButton.PaStyleButton previewButton;
        private SyvoMex.AnimCheckBox fixedSizeCheck;
        private SyvoMex.AnimCheckBox autoPlayCheckBox;
        private SyvoMex.AnimCheckBox repeatCheckBox;
        private Controls.FlatComboBox moveModeCombo;
        private Labels.DefaultLabel moveSpeedPicker;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private Controls.FlatComboBox movePathCombo;
        private Labels.DefaultLabel customMovePicker;
        private App.TextInput.PlaceholderTextBox customSelector;
        private Labels.DefaultLabel customSpeedPicker;
        private SyvoMex.AnimCheckBox mirrorCheckBox;
        private SyvoMex.AnimCheckBox shuffleCheckBox;
        private Labels.DefaultLabel startDelayPicker;
        private Labels.DefaultLabel endDelayPicker;
        private Controls.FlatComboBox styleCombo;
        private Labels.DefaultLabel styleSpeedPicker;
        private SyvoMex.PocketControls.PaButton.PaStyleButton moveUpButton;
        private SyvoMex.PocketControls.PaButton.PaStyleButton moveDownButton;
        private System.Windows.Forms.GroupBox listGroup;
        private System.Windows.Forms.GroupBox effectGroup;
        private Controls.FlatComboBox effectCombo;
        private Labels.DefaultLabel effectAmountPicker;
        private SyvoMex.AnimCheckBox dissolveCheckBox;
        private Labels.DefaultLabel effectDurationPicker;
        private SyvoMex.PocketControls.PaButton.PaStyleButton selectAllButton;
        private App.TextInput.PlaceholderTextBox groupIdBox;
        private Labels.DefaultLabel soundVolumePicker;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private SyvoMex.AnimCheckBox randomPicCheck;
        private System.Windows.Forms.ToolStripMenuItem importMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem duplicateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveMenuItem;
        private App.TextInput.PlaceholderTextBox slideNameBox;
        private Labels.DefaultLabel timingPicker;
        private Labels.DefaultLabel timingOffsetPicker;
        private System.Windows.Forms.TabPage shapePage;
        private App.Layout.DesignPanel helpButton;
        private Controls.FlatComboBox triggerCombo;
        private Labels.DefaultLabel triggerPicker;
        private Labels.DefaultLabel triggerDelayPicker;
        private Labels.DefaultLabel triggerRepeatPicker;
        private App.TextInput.PlaceholderTextBox shapeTextBox;
        private SyvoMex.PocketControls.PaButton.PaStyleButton resetTimingButton;
        private Labels.DefaultLabel timingSpeedPicker;
        private SyvoMex.AnimCheckBox backMusicCheck;
        private SyvoMex.AnimCheckBox pictureShapeCheck;
        private SyvoMex.AnimCheckBox reverseCheckBox;
        private SyvoMex.AnimCheckBox advanceOnTimeCheck;
        private App.TextInput.PlaceholderTextBox advanceTimeBox;
        private Labels.DefaultLabel bouncePicker;
        private Labels.DefaultLabel bounceDelayPicker;
        private App.Layout.DesignPanel infoButton;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.GroupBox timingGroup;
        private WebBrowserHost.BrowserControl timeline;

        /// <summary>
        /// Only way to get an instance, because the constructor is private; each call builds a new
        /// form with freshly filled combo boxes and freshly attached handlers.
        /// </summary>
        internal static FlashAnimationForm Create()
        {
            return new FlashAnimationForm();
        }

        /// <summary>
        /// The order matters: PopulateComboBoxes and WireEvents both use controls that exist only
        /// after InitializeComponent, and the combo items are in place before any handler is
        /// attached.
        /// </summary>
        private FlashAnimationForm()
        {
            InitializeComponent();

            PopulateComboBoxes();

            WireEvents();
        }

        /// <summary>
        /// Each ValueItem pairs an enum value with its display text and a null third argument. The
        /// order of the Add calls sets the order in each drop-down, so a combo's items follow the
        /// order written here.
        /// </summary>
        private void PopulateComboBoxes()
        {
            // Three slide types, each labelled with FlashAnimate speed text rather than with the
            // name of its enum value.
            slideTypeBox.Items.Add(
                new ValueItem(FlashAnimationSlideType.Normal, FlashAnimate.NormalAnimSpeed, null));
            slideTypeBox.Items.Add(
                new ValueItem(FlashAnimationSlideType.Repeat, FlashAnimate.RepeatAnimSpeed, null));
            slideTypeBox.Items.Add(
                new ValueItem(FlashAnimationSlideType.Ignore, FlashAnimate.IgnoreAnimSpeed, null));

            //其他组合框初始化
            moveModeCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.NoMove, QuickLanguageManager.GetControlItemText("无任何移动", (byte)81), null));
            // The remaining move modes use FlashAnimate texts; Custom is shown with the
            // ApplyCustom text.
            moveModeCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Diagonal, FlashAnimate.DiagonalMove, null));
            moveModeCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Horizontal, FlashAnimate.HorizontalMove, null));
            moveModeCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Vertical, FlashAnimate.VerticalMove, null));
            moveModeCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Random, FlashAnimate.RandomMove, null));
            moveModeCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Custom, FlashAnimate.ApplyCustom, null));

            // movePathCombo receives the same six move modes in the same order as moveModeCombo.
            // Adding the items in the same order keeps a mode at the same index in both combos,
            // for example Horizontal is the third item in each.
            movePathCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.NoMove, QuickLanguageManager.GetControlItemText("无任何移动", (byte)81), null));
            movePathCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Diagonal, FlashAnimate.DiagonalMove, null));
            movePathCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Horizontal, FlashAnimate.HorizontalMove, null));
            movePathCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Vertical, FlashAnimate.VerticalMove, null));
            movePathCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Random, FlashAnimate.RandomMove, null));
            movePathCombo.Items.Add(
                new ValueItem(FlashAnimationMoveMode.Custom, FlashAnimate.ApplyCustom, null));

            //图像效果
            effectCombo.Items.Add(
                new ValueItem(FlashAnimationPictureEffect.None, QuickLanguageManager.GetControlItemText("无任何效果", (byte)81), null));
            // GaussianBlur and the two shake effects follow the None entry; ShakeBlue is labelled
            // with the source shake text and ShakeRed with the target shake text.
            effectCombo.Items.Add(
                new ValueItem(FlashAnimationPictureEffect.GaussianBlur, FlashAnimate.GaussianBlurPictureEffect, null));
            effectCombo.Items.Add(
                new ValueItem(FlashAnimationPictureEffect.ShakeBlue, FlashAnimate.ShakePictureEffectSource, null));
            effectCombo.Items.Add(
                new ValueItem(FlashAnimationPictureEffect.ShakeRed, FlashAnimate.ShakePictureEffectTarget, null));

            //样式类型初始化
            styleCombo.Items.Add(
                new ValueItem(FlashAnimationStyleType.Normal, FlashAnimate.NormalAnimStyle, null));
            styleCombo.Items.Add(
                new ValueItem(FlashAnimationStyleType.Start, FlashAnimate.StartAnimStyle, null));
            styleCombo.Items.Add(
                new ValueItem(FlashAnimationStyleType.End, FlashAnimate.EndAnimStyle, null));
            styleCombo.Items.Add(
                new ValueItem(FlashAnimationStyleType.ApplyOnce, FlashAnimate.ApplyOnceAnimStyle, null));
            styleCombo.Items.Add(
                new ValueItem(FlashAnimationStyleType.Ignore, FlashAnimate.IgnoreAnimStyle, null));
        }

        /// <summary>
        /// Called once, from the constructor. Handlers are added with +=, so calling this again
        /// would attach each handler a second time and every event would run its handler twice.
        /// </summary>
        private void WireEvents()
        {
            importButton.Click           += new EventHandler(OnLoadFromSlideClick);
            clearButton.Click            += new EventHandler(OnClearAnimationClick);
            selectAllButton.Click        += new EventHandler(OnExportClick);

            browseButton.Click += new EventHandler(OnApplyAllClick);

            moveUpButton.Click += new EventHandler(OnApplyStyleClick);
            moveDownButton.Click += new EventHandler(OnImportFileClick);
            previewButton.Click          += new EventHandler(OnAddPicturesClick);
            // DrawNode is raised only while the tree's DrawMode is one of the owner-draw modes;
            // under the default mode DrawTreeNode never runs.
            animationTree.DrawNode       += new DrawTreeNodeEventHandler(DrawTreeNode);
            animationTree.MouseDown      += new MouseEventHandler(OnTreeViewMouseDown);
            animationTree.AfterSelect    += new TreeViewEventHandler(OnTreeViewAfterSelect);
            // BeforeExpand and BeforeCollapse are cancelable events, so their handlers can set
            // e.Cancel to stop the tree from changing state.
            animationTree.BeforeExpand   += new TreeViewCancelEventHandler(CancelCollapseOnDoubleClick);
            animationTree.BeforeCollapse += new TreeViewCancelEventHandler(CancelSelectOnDoubleClick);
            animationTree.KeyDown        += new KeyEventHandler(OnTreeViewKeyDown);

            // Paint and the down, move, up and leave mouse events of the preview box all go to
            // this form's own handlers.
            previewBox.Paint += new PaintEventHandler(OnPreviewPaint);
            previewBox.MouseDown += new MouseEventHandler(OnPreviewMouseDown);
            previewBox.MouseMove += new MouseEventHandler(OnPreviewMouseMove);
            previewBox.MouseUp += new MouseEventHandler(OnPreviewMouseUp);
            previewBox.MouseLeave += new EventHandler(OnPreviewMouseLeave);

            // Toggling these check boxes runs the attached handler at once, with no separate
            // confirm step.
            shuffleCheckBox.CheckedChanged += new EventHandler(OnMoveDownClick);
            dissolveCheckBox.CheckedChanged += new EventHandler(UpdateLabelTexts);
            reverseCheckBox.CheckedChanged += new EventHandler(OnMoveUpClick);

            // Opening is cancelable, so its handler can keep the menu from showing. ItemClicked on
            // the strip fires only for top-level items, which is why the import and delete
            // submenus send their DropDownItemClicked to the same click handler.
            treeContextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);
            treeContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(OnContextMenuItemClicked);
            importMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(OnContextMenuItemClicked);
            deleteMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(OnContextMenuItemClicked);

            // The DesignPanel buttons, including help and info, share OnPickerMouseClick, which
            // acts on the mouse button pressed rather than on which panel sent the click.
            stopPictureButton.MouseClick += new MouseEventHandler(OnPickerMouseClick);
            stopPictureButton.MouseClick += new MouseEventHandler(OnPickerMouseClick);
            resetButton.MouseClick += new MouseEventHandler(OnPickerMouseClick);
            slideShowButton.MouseClick += new MouseEventHandler(OnPickerMouseClick);
            previewPictureButton.MouseClick += new MouseEventHandler(OnPickerMouseClick);

            helpButton.MouseClick += new MouseEventHandler(OnPickerMouseClick);
            infoButton.MouseClick += new MouseEventHandler(OnPickerMouseClick);
        }

        /// <summary>
        /// A left click saves the node's properties and a right click shows details for
        /// animationTree.SelectedNode, passing false as the second argument. SelectedNode is passed
        /// as it is, even when it is null because no node is selected. Middle and extra buttons do
        /// nothing, and while isLocked is true no button has any effect.
        /// </summary>
        private void OnPickerMouseClick(object sender, MouseEventArgs e)
        {
            if (!isLocked)
            {
                if (e.Button == MouseButtons.Left)
                {
                    SaveNodeProperties();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    ShowNodeDetails(animationTree.SelectedNode, false);
                }
            }
        }

        /// <summary>
        /// GetActivePresentation is called twice, first as a null check and then to fetch it. With
        /// no active presentation the click does nothing: no progress label, no message box and no
        /// change to the tree.
        /// </summary>
        private void OnLoadFromSlideClick(object sender, EventArgs e)
        {
            if (PowerPointHelpers.GetActivePresentation() != null)
            {
                Microsoft.Office.Interop.PowerPoint.Presentation powerPointPresent = PowerPointHelpers.GetActivePresentation();

                //窗体无法点击
                Application.DoEvents();

                // Cleared before the new source is built, so text from an earlier load does not
                // carry into this one.
                captionText = string.Empty;

                //显示进度条
                progressLabel.Visible = true;

                //按住Ctrl键时不应用到所有幻灯片
                bool applyAllSlide = !PowerPointHelpers.IsControlPressed();

                // Holding Ctrl at the moment of the click makes applyAllSlide false.
                // UpdateProgress is passed in as the progress callback, so the exporter can report
                // progress while it builds the source.
                FlashAnimationSource source =
                    FlashExporter.BuildAnimationSource(powerPointPresent, UpdateProgress, applyAllSlide, true);

                //无法生成动画数据时弹出提示
                if (source == null)
                {
                    // A null source means no animation data could be built; the user gets a
                    // message box with only an OK button and an asterisk icon, and LoadTree is not
                    // called, so the tree keeps its current nodes.
                    Dialogs3.MessageDisplay.Show2(
                          QuickLanguageManager.GetMessageTipText("多种类型转换为FlashAnimationItemType类型失败!", (byte)0)
                        , null
                        , QuickLanguageManager.GetMessageTipCaption(0)
                        , Dialogs3.MessageDisplay.MessageButtons.OK
                        , true
                        , true
                        , QuickLanguageManager.GetMessageTipButtonOk(23)
                        , QuickLanguageManager.GetMessageTipButtonOk(23)
                        , -1
                        , false
                        , QuickLanguageManager.GetMessageTipButtonOk(23)
                        , false
                        , Dialogs3.MessageDisplay.MessageIcon.Asterisk
                        , string.Empty
                        , false);
                }
                else
                {
                    // Only a non-null source reaches LoadTree; after it returns, the progress
                    // label is hidden and pending window messages are processed.
                    LoadTree(source);

                    progressLabel.Visible = false;

                    //窗体可以重新被点击
                    Application.DoEvents();
                }
            }
        }

        private void OnClearAnimationClick(object sender, EventArgs e)
        {
            // Does nothing until currentSource is set. SaveNodeProperties runs first so that
            // whatever it stores for the current node is in place before currentSource goes to
            // ApplyAnimationTags. UpdateProgress(100) is then called directly, so the bar is shown
            // as complete before the label is hidden, even if the exporter's last report was below
            // 100.
            if (currentSource != null)
            {
                //保存当前节点属性
                SaveNodeProperties();

                //窗口无法被点击
                Application.DoEvents();

                //重新设置Present中动画效果
                FlashExporter.ApplyAnimationTags(currentSource, UpdateProgress, true);

                //完成进度条设置
                UpdateProgress(100);

                //隐藏进度条
                progressLabel.Visible = false;

                //窗口可以点击
                Application.DoEvents();
            }
        }
    }
}
