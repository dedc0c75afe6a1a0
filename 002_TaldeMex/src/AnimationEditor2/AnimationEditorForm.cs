/*
 * Hosts an editor for Flash animation data built from the active PowerPoint presentation.
 * Instances come only from Create, because the constructor is private. The constructor sets the
 * drag and selection defaults and lets the designer build the controls. It then fills the choice
 * lists with enum-to-text pairs and subscribes every event handler. OnPlayClick builds a
 * FlashAnimationSource from the presentation, reporting progress through ReportProgress, and hands
 * it to LoadSource. OnStopClick first saves the selected node's edits and then writes the stored
 * animationSource back with FlashExporter.ApplyAnimationTags. The isBusy flag is shared state that
 * makes the panel clicks do nothing while it is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;
using SyvoMex.PocketControls.PaButton;
using TaldeMex.PocketUIDlgs.PocketFlash;
using App.Common;
using App.Layout;
using App.TextInput;
using AnimationModels;
using Controls;
using Controls2;
using Labels;
using StyledTabControls;
using PowerPointTools2;
using PresentationFlashExport;
using Application = System.Windows.Forms.Application;

namespace AnimationEditor2
{
    /// <summary>
    /// 极致闪动 Flash 动画。
    /// </summary>
    internal partial class AnimationEditorForm : TitleBarForm
    {
        private RectangleF RotatedBounds;
        private RectangleF SelectionRect;
        private float RotationAngle;
        private FlashAnimationSource animationSource;
        /// <summary>
        /// While true, OnControlMouseClick ignores every click, so no node data is saved or
        /// redrawn.
        /// </summary>
        private bool isBusy;
        private TreeNode currentNode;
        /// <summary>
        /// Holds the progress text that ReportProgress uses. It is read from the string table in
        /// the constructor and read again before each build in OnPlayClick.
        /// </summary>
        private string progressFormat;
        private int selectedIndex;
        private PointF dragStart;
        private PointF dragCurrent;
        private bool isDragging;
        /// <summary>
        /// Starts as true in the constructor.
        /// </summary>
        private bool isMoveMode;
        private PaStyleButton playButton;
        private GroupBox groupBox1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private DesignPanel designPanel1;
        private DefaultLabel defaultLabel1;
        private DesignPanel designPanel2;
        private DesignPanel designPanel3;
        private DefaultLabel defaultLabel2;
        private DefaultLabel defaultLabel3;
        private DefaultLabel defaultLabel4;
        private DesignPanel designPanel4;
        private DefaultLabel defaultLabel5;
        private DefaultLabel defaultLabel6;
        private DefaultLabel defaultLabel7;
        private DefaultLabel defaultLabel8;
        private DefaultLabel defaultLabel9;
        private Label label1;
        private Label label2;
        private DefaultLabel defaultLabel10;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private DefaultLabel defaultLabel11;
        private DefaultLabel defaultLabel12;
        private DefaultLabel defaultLabel13;
        private DefaultLabel defaultLabel14;
        private DefaultLabel defaultLabel15;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private DefaultLabel defaultLabel16;
        private DefaultLabel defaultLabel17;
        private DefaultLabel defaultLabel18;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private DefaultLabel defaultLabel19;
        private DefaultLabel defaultLabel20;
        private DesignPanel designPanel5;
        private FlatComboBox flatComboBox1;
        private DefaultLabel defaultLabel21;
        private DefaultLabel defaultLabel22;
        private DefaultLabel defaultLabel23;
        private DefaultLabel defaultLabel24;
        private DefaultLabel defaultLabel25;
        private DefaultLabel defaultLabel26;
        private DesignPanel designPanel6;

        /// <summary>
        /// 创建实例。
        /// </summary>
        internal static AnimationEditorForm Create()
        {
            // Each call returns a new, separate form.
            return new AnimationEditorForm();
        }

        /// <summary>
        /// 构造。
        /// </summary>
        private AnimationEditorForm()
        {
            // 初始化变量。
            this.RotatedBounds = Rectangle.Empty;
            // Rectangle.Empty and Point.Empty convert implicitly to RectangleF and PointF, so
            // these fields start at zero origin and zero size.
            this.SelectionRect = Rectangle.Empty;
            // Loads the same string-table entry that OnPlayClick loads again before each build.
            this.progressFormat = Resources3.StringTable.GetString2(143574);
            this.dragStart = Point.Empty;
            this.dragCurrent = Point.Empty;
            this.isMoveMode = true;

            // 必需的。
            InitializeComponent();

            // 初始化下拉框控件的简单代理。
            this.InitComboBoxSimpleHanders();

            // 初始化控件代理，并开启代理监听。
            this.WireEvents();
        }

        /// <summary>
        /// 初始化下拉框控件的简单代理。
        /// </summary>
        private void InitComboBoxSimpleHanders()
        {
            // Runs after InitializeComponent because it uses designer-created controls. Each
            // ValueItem pairs an enum value with its display text, and the list index follows the
            // order of the Add calls, so Normal is index 0, Repeat is 1 and Ignore is 2.
            slideTypeChoice.Items.Add(new ValueItem(FlashAnimationSlideType.Normal, Resources3.StringTable.GetString2(192384), null));
            slideTypeChoice.Items.Add(new ValueItem(FlashAnimationSlideType.Repeat, Resources3.StringTable.GetString2(192394), null));
            slideTypeChoice.Items.Add(new ValueItem(FlashAnimationSlideType.Ignore, Resources3.StringTable.GetString2(192404), null));

            // moveModeCombo and repeatMoveChoice get the same six entries in the same order, so a
            // given index means the same FlashAnimationMoveMode in both lists, for example index 5
            // is Custom.
            moveModeCombo.Items.Add(new ValueItem(FlashAnimationMoveMode.NoMove, Resources3.StringTable.GetString2(68512), null));
            moveModeCombo.Items.Add(new ValueItem(FlashAnimationMoveMode.Diagonal, Resources3.StringTable.GetString2(192414), null));
            moveModeCombo.Items.Add(new ValueItem(FlashAnimationMoveMode.Horizontal, Resources3.StringTable.GetString2(81462), null));
            moveModeCombo.Items.Add(new ValueItem(FlashAnimationMoveMode.Vertical, Resources3.StringTable.GetString2(81470), null));
            moveModeCombo.Items.Add(new ValueItem(FlashAnimationMoveMode.Random, Resources3.StringTable.GetString2(171684), null));
            moveModeCombo.Items.Add(new ValueItem(FlashAnimationMoveMode.Custom, Resources3.StringTable.GetString2(192422), null));

            repeatMoveChoice.Items.Add(new ValueItem(FlashAnimationMoveMode.NoMove, Resources3.StringTable.GetString2(68512), null));
            repeatMoveChoice.Items.Add(new ValueItem(FlashAnimationMoveMode.Diagonal, Resources3.StringTable.GetString2(192414), null));
            repeatMoveChoice.Items.Add(new ValueItem(FlashAnimationMoveMode.Horizontal, Resources3.StringTable.GetString2(81462), null));
            repeatMoveChoice.Items.Add(new ValueItem(FlashAnimationMoveMode.Vertical, Resources3.StringTable.GetString2(81470), null));
            repeatMoveChoice.Items.Add(new ValueItem(FlashAnimationMoveMode.Random, Resources3.StringTable.GetString2(171684), null));
            repeatMoveChoice.Items.Add(new ValueItem(FlashAnimationMoveMode.Custom, Resources3.StringTable.GetString2(192422), null));

            // The None entry here uses the same string id as the NoMove entries above.
            effectChoice.Items.Add(new ValueItem(FlashAnimationPictureEffect.None, Resources3.StringTable.GetString2(68512), null));
            effectChoice.Items.Add(new ValueItem(FlashAnimationPictureEffect.GaussianBlur, Resources3.StringTable.GetString2(143206), null));
            effectChoice.Items.Add(new ValueItem(FlashAnimationPictureEffect.ShakeBlue, Resources3.StringTable.GetString2(192432), null));
            effectChoice.Items.Add(new ValueItem(FlashAnimationPictureEffect.ShakeRed, Resources3.StringTable.GetString2(192442), null));

            // The five style types are added in enum-name order, from Normal at index 0 to Ignore
            // at index 4.
            styleTypeChoice.Items.Add(new ValueItem(FlashAnimationStyleType.Normal, Resources3.StringTable.GetString2(192452), null));
            styleTypeChoice.Items.Add(new ValueItem(FlashAnimationStyleType.Start, Resources3.StringTable.GetString2(192464), null));
            styleTypeChoice.Items.Add(new ValueItem(FlashAnimationStyleType.End, Resources3.StringTable.GetString2(192476), null));
            styleTypeChoice.Items.Add(new ValueItem(FlashAnimationStyleType.ApplyOnce, Resources3.StringTable.GetString2(192488), null));
            styleTypeChoice.Items.Add(new ValueItem(FlashAnimationStyleType.Ignore, Resources3.StringTable.GetString2(192502), null));
        }

        /// <summary>
        /// 初始化控件代理。
        /// </summary>
        private void WireEvents()
        {
            // Called once from the constructor after InitializeComponent. Calling it again would
            // subscribe each handler a second time.
            this.useButton.Click += new EventHandler(OnPlayClick);
            this.stopButton.Click += new EventHandler(OnStopClick);
            this.resetButton.Click += new EventHandler(ExportClick);
            this.editButton.Click += new EventHandler(ApplyReplaceClick);
            this.addButton.Click += new EventHandler(DuplicateStyleClick);
            this.removeButton.Click += new EventHandler(ImportFileClick);
            this.browseButton.Click += new EventHandler(BrowseFilesClick);

            // All tree events go to handlers in this form: node drawing, mouse down, selection,
            // expand, collapse and keys.
            this.animationTree.DrawNode += new DrawTreeNodeEventHandler(OnDrawTreeNode);
            this.animationTree.MouseDown += new MouseEventHandler(OnTreeMouseDown);
            this.animationTree.AfterSelect += new TreeViewEventHandler(OnTreeAfterSelect);
            this.animationTree.BeforeExpand += new TreeViewCancelEventHandler(OnTreeBeforeCollapse);
            this.animationTree.BeforeCollapse += new TreeViewCancelEventHandler(OnTreeBeforeSelect);
            this.animationTree.KeyDown += new KeyEventHandler(OnTreeKeyDown);

            // The preview box's paint and mouse events all go to the preview handlers, including
            // MouseLeave.
            this.previewBox.Paint += new PaintEventHandler(OnPreviewPaint);
            this.previewBox.MouseDown += new MouseEventHandler(OnPreviewMouseDown);
            this.previewBox.MouseMove += new MouseEventHandler(OnPreviewMouseMove);
            this.previewBox.MouseUp += new MouseEventHandler(OnPreviewMouseUp);
            this.previewBox.MouseLeave += new EventHandler(OnPreviewMouseLeave);

            // CheckedChanged fires on every toggle, including changes to Checked made in code, so
            // setting these boxes while filling in a node also runs the handlers.
            this.wordSplitCheck.CheckedChanged += new EventHandler(OnClearClick);
            this.dividedEquallyCheck.CheckedChanged += new EventHandler(OnModeCheckedChanged);
            this.textShapeCheck.CheckedChanged += new EventHandler(OnApplyClick);

            // The context menu and the two drop-down menu items share OnToolStripItemClicked, so
            // that one handler gets clicks from all three sources.
            this.treeContextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);
            this.treeContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(OnToolStripItemClicked);
            this.loadMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(OnToolStripItemClicked);
            this.previewMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(OnToolStripItemClicked);

            // All these panels send their mouse clicks to OnControlMouseClick.
            this.stylePanel.MouseClick += new MouseEventHandler(OnControlMouseClick);
            this.stylePanel.MouseClick += new MouseEventHandler(OnControlMouseClick);
            this.slidePanel.MouseClick += new MouseEventHandler(OnControlMouseClick);
            this.textPanel.MouseClick += new MouseEventHandler(OnControlMouseClick);
            this.picturePanel.MouseClick += new MouseEventHandler(OnControlMouseClick);
            this.shapePanel.MouseClick += new MouseEventHandler(OnControlMouseClick);
            this.mainPanel.MouseClick += new MouseEventHandler(OnControlMouseClick);
        }

        /// <summary>
        /// 面板点击：左键保存选中节点，右键刷新节点显示。
        /// </summary>
        private void OnControlMouseClick(object sender, MouseEventArgs e)
        {
            if (!this.isBusy)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A left click writes the current editor values into the selected tree node.
                    this.SaveSelectedNodeData();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // A right click shows the selected node's details again with the flag set to
                    // false. SelectedNode is null when no node is selected.
                    this.ShowNodeDetails(this.animationTree.SelectedNode, false);
                }
            }
        }

        /// <summary>
        /// 从当前幻灯片生成动画并加载。
        /// </summary>
        private void OnPlayClick(object sender, EventArgs e)
        {
            // When no presentation is active, the click does nothing. The presentation is then
            // fetched a second time for the build.
            if (PowerPointHelpers.GetActivePresentation() != null)
            {
                Presentation presentation = PowerPointHelpers.GetActivePresentation();

                // Processes pending window messages, such as the repaint after the click, before
                // the long build starts.
                Application.DoEvents();

                // Resets the progress text so that the callback shows the build message, and shows
                // the busy indicator while the build runs.
                this.progressFormat = Resources3.StringTable.GetString2(143574);
                busyIndicator.Visible = true;
                // Holding Ctrl during the click passes false as the visible argument, and a plain
                // click passes true.
                bool visible = !PowerPointHelpers.IsControlPressed();
                // The build reports its progress through ReportProgress. A null result sends
                // control to the message branch below.
                FlashAnimationSource source = FlashExporter.BuildAnimationSource(presentation, new FlashExporter.ProgressCallback(ReportProgress), visible, true);
                if (source != null)
                {
                    // The new source is loaded before the indicator is hidden, and DoEvents then
                    // lets the form repaint.
                    this.LoadSource(source);
                    busyIndicator.Visible = false;
                    Application.DoEvents();
                }
                else
                {
                    // A null source shows an information message with a single OK button.
                    Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(143380), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Information, "", false);
                }
            }
        }

        /// <summary>
        /// 应用当前动画。
        /// </summary>
        private void OnStopClick(object sender, EventArgs e)
        {
            // With no loaded source there is nothing to apply, so the click is ignored.
            if (this.animationSource != null)
            {
                // Saves the selected node's pending edits first, so that the tags written below
                // include them.
                this.SaveSelectedNodeData();

                Application.DoEvents();

                // Writes the animation data held in animationSource back through FlashExporter,
                // reporting progress through the same callback.
                FlashExporter.ApplyAnimationTags(this.animationSource, new FlashExporter.ProgressCallback(ReportProgress), true);
                // Sends a final value of 100 so that the progress display ends complete.
                ReportProgress(100);

                // Hides the busy indicator, and DoEvents lets the form repaint right away.
                busyIndicator.Visible = false;
                Application.DoEvents();
            }
        }
    }
}
