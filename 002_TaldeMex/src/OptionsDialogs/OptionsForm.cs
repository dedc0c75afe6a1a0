/*
 * Edits a smart layout in a dialog. The constructor builds the designer controls, fills a fixed
 * combo list and puts the close button inside a split button, then wires all the events in
 * InitializeEvents. Selecting a shape node in the tree maps that shape's slide bounds into
 * preview-box pixels, stores them in fields along with the shape's rotation, and repaints the
 * preview. The tree is owner-drawn: each row shows a coloured badge for the shape's kind and tints
 * rows that share an index with the selected shape. BuildLayoutSource clones the loaded
 * layoutSource and writes the current name, remark and fill settings into the clone. Dispose
 * deletes the file named in lastImagePath.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace OptionsDialogs
{
    using AnimationModels;
    using App.Common;
    using App.Images;
    using App.Layout;
    using App.TextInput;
    using ColorPickerHost;
    using Controls;
    using Controls2;
    using Conversion;
    using Labels;
    using TaldeMex.PersonalSmartLayout;
    using PocketSplitButton;
    using SyvoMex;
    using SyvoMex.PocketControls.PaButton;
    using SyvoMex.QuickControl;
    using ShapeArrangement;
    using StyledTabControls;

    internal partial class OptionsForm : TitleBarForm
    {
        // Fields
        private RectangleF highlightRect;
        /// <summary>
        /// Stored alongside highlightRect whenever a shape node is selected. highlightRect is in
        /// preview-box pixels, already shifted to where the scaled slide sits inside the box.
        /// </summary>
        private float selectedShapeRotation;
        private TreeNode currentNode;
        /// <summary>
        /// When this is non-empty, Dispose deletes the file at this path.
        /// </summary>
        private string lastImagePath = "";
        /// <summary>
        /// The loaded layout. BuildLayoutSource returns null while it is null, and tree selection
        /// reads its SlideSize without a null check, so it must be set before any shape node can be
        /// selected.
        /// </summary>
        private SmartLayoutSource layoutSource;
        private string presentationPath = string.Empty;
        private Microsoft.Office.Interop.PowerPoint.Presentation presentation;
        private bool isInitialized;
        private IContainer components;
        private DefaultLabel valueLabel2;
        private DefaultLabel valueLabel;
        private AnimCheckBox textEnableCheck;
        private AnimCheckBox pictureEnableCheck;
        private PaStyleButton removeShapeButton;
        private PaStyleButton addShapeButton;
        private PaStyleButton closeButton;
        private PictureBox previewBox;
        private DefaultLabel textNameLabel;
        private PlaceholderTextBox textNameBox;
        private PaStyleButton moveUpButton;
        private DefaultLabel fillLabel;
        private TreeView shapeTree;
        private DesignPanel shapeTreeToolTip;
        private DefaultLabel fillPathLabel;
        private PlaceholderTextBox fillPathBox;
        private NumericUpDown2 valueUpDown;
        private NumericUpDown2 secondaryToggle;
        private DefaultLabel layoutNameLabel;
        private PlaceholderTextBox layoutNameBox;
        private ColorPicker fillColorPicker;
        private DefaultLabel layoutRemarkLabel;
        private PlaceholderTextBox layoutRemarkBox;
        private GroupBox fillGroup;
        private PaStyleButton applyButton;
        private AnimCheckBox fillStretchCheck;
        private DesignPanel pictureModePanel;
        private AnimRadioButton textModeRadio1;
        private AnimRadioButton textModeRadio2;
        private AnimRadioButton pictureModeRadio1;
        private AnimRadioButton pictureModeRadio2;
        private AnimRadioButton pictureModeRadio3;
        private DefaultLabel textModeLabel;
        private DefaultLabel pictureModeLabel;
        private AnimRadioButton solidFillRadio;
        private AnimRadioButton pictureFillRadio;
        private AnimRadioButton autoFillRadio;
        private PaStyleButton importButton;
        private PaStyleButton moveDownButton;
        private AnimCheckBox textOptionCheck1;
        private PaStyleButton cancelButton;
        private GroupBox orderGroup;
        private DefaultLabel sourceLabel;
        private FlatComboBox pictureTypeCombo;
        private FlatComboBox textTypeCombo2;
        private DefaultLabel textTypeLabel;
        private DefaultLabel pictureTypeLabel;
        private PlaceholderTextBox pictureNameBox;
        private AnimCheckBox fillBackReplacedCheck;
        private PaStyleButton chooseFillButton;
        private AnimCheckBox textOptionCheck2;
        private FlatComboBox pictureEffectCombo;
        private DefaultLabel pictureEffectLabel;
        private AnimCheckBox fillAutoColorCheck;
        private AnimCheckBox pictureEffectCheck;
        private FlatComboBox textTypeCombo;
        private DefaultLabel textEffectLabel;
        private FlatComboBox textEffectCombo;
        private DefaultLabel pictureNameLabel;
        private AnimCheckBox pictureNameCheck;
        private DesignPanel shapeListView;
        private DesignPanel layoutPanel;
        private DefaultLabel fillHelpIcon;
        private DefaultLabel shapeListLabel;
        private DesignPanel autoFillPanel;
        private DesignPanel pictureFillPanel;
        private DesignPanel solidFillPanel;
        private DefaultLabel moveShapeHelpIcon;
        private StyledTabControl effectTabControl;
        private TabPage textTabPage;
        private TabPage pictureTabPage;
        private DesignPanel textTabPanel;
        private DesignPanel pictureTabPanel;
        private SplitButton2 sourcePanel;
        private PaStyleButton previewButton;
        private AnimCheckBox previewCheck;
        private PaStyleButton exportButton;
        private AnimCheckBox pictureKeepCheck;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private OptionsForm()
        {
            this.highlightRect = RectangleF.Empty;
            this.lastImagePath = "";
            this.presentationPath = string.Empty;
            // InitializeComponent must run first because every statement below touches controls it
            // creates.
            this.InitializeComponent();
            // Items are ValueItem objects, and DisplayMember makes the list show each item's Name.
            // The numbers held as Value are not in list order.
            this.textTypeCombo.Items.Add(new ValueItem(2, "封面页", null));
            this.textTypeCombo.Items.Add(new ValueItem(3, "标题与正文页", null));
            this.textTypeCombo.Items.Add(new ValueItem(1, "标题与非页眉页", null));
            this.textTypeCombo.DisplayMember = "Name";
            this.textTypeCombo.ValueMember = "Value";
            this.sourcePanel.Items.AddItem("定制布局", null);
            this.sourcePanel.DropDownButton.ShowBorder = true;
            this.sourcePanel.DropDownButton.BackgroundImageLayout = ImageLayout.Center;
            this.sourcePanel.DropDownButton.NormalBorderColor = Color.FromArgb(170, 170, 170);
            this.sourcePanel.DropDownButton.HoverBorderColor = Color.FromArgb(235, 94, 71);
            this.sourcePanel.DropDownButton.PressedBorderColor = Color.FromArgb(235, 94, 71);
            this.sourcePanel.DropDownButton.ForeColor = Color.FromArgb(66, 0x42, 0x42);
            this.sourcePanel.DropDownButtonImage = ImageResources2.GetImage08();
            this.sourcePanel.DropDownButton.FlatAppearance.BorderSize = 1;
            this.sourcePanel.DropDownButton.FlatAppearance.BorderColor = Color.FromArgb(170, 170, 170);
            // The close button is removed from its designer parent before it becomes the split
            // button's main control, so it is not left behind in its old container.
            this.closeButton.Parent.Controls.Remove(this.closeButton);
            this.sourcePanel.MainControl = this.closeButton;

            // The help icons get tooltips and a hand cursor only when this configuration flag is
            // set; otherwise this constructor gives them neither.
            if (SyvoMex.PAHelperTool.RegistryConfig.MellaDex.DesignTools)
            {
                this.HelpToolTip.SetToolTip(this.moveShapeHelpIcon, "陪我打印切割点");
                this.HelpToolTip.SetToolTip(this.fillHelpIcon, "推荐其他页面场景");

                this.moveShapeHelpIcon.Cursor = Cursors.Hand;
                this.fillHelpIcon.Cursor = Cursors.Hand;
            }

            // Wiring comes last, so the handlers attach to controls that already exist and are
            // configured.
            this.InitializeEvents();
        }

        /// <summary>
        /// The constructor is private, so callers can get instances only through this factory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static OptionsForm Create() => new OptionsForm();

        /// <summary>
        /// Whenever lastImagePath is non-empty, the file is deleted regardless of the flag, and
        /// File.Delete does not throw if the file is already gone. Designer components are disposed
        /// only when the flag is true; then the base form finishes disposal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool a)
        {
            if (!string.IsNullOrEmpty(this.lastImagePath))
            {
                File.Delete(this.lastImagePath);
            }

            if (a && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(a);
        }

        /// <summary>
        /// 当前的布局
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SmartLayoutSource BuildLayoutSource()
        {
            // Without a loaded layout there is nothing to copy, so null is returned before
            // ClearHighlight is reached.
            if (this.layoutSource == null)
            {
                return null;
            }

            this.ClearHighlight();

            // 构建这个
            var layout = this.layoutSource.Clone();
            layout.Name = this.layoutNameBox.Text;
            layout.Remark = this.layoutRemarkBox.Text;
            
            // The checked radio picks an integer (solid 0, picture 1, anything else 2) that is
            // cast to SmartLayoutFillMode. The cast rests on the enum's numeric values, so
            // reordering that enum changes the result. With no fill radio checked, the mode is 2.
            layout.FillMode = (SmartLayoutFillMode)(
                this.solidFillRadio.Checked ? 0 :
                this.pictureFillRadio.Checked ? 1 : 2);

            if (layout.FillMode != SmartLayoutFillMode.FillPicture)
            {
                // 这个地方可能是自定义了背景图后，然后用户又选择其他的，所以这个地方得清空
                layout.FillPictureBase64 = "";
            }

            // Only a solid fill takes the picker colour; every other mode stores 0xffffff, which
            // is white whichever byte order is used.
            if (layout.FillMode == SmartLayoutFillMode.FillSolid)
            {
                layout.FillSlideBgrColor = ColorMatcher.ToBgrHex(this.fillColorPicker.Value);
            }
            else
            {
                layout.FillSlideBgrColor = (int)0xffffff;
            }

            layout.FillBackReplaced = this.fillBackReplacedCheck.Checked;
            layout.FillAutoColor = this.fillAutoColorCheck.Checked;
            // Called last, after every value from the form has been copied onto the clone.
            layout.ReCountSmartLayout();

            return layout;
        }

        /// <summary>
        /// Hooks up every control handler and fills the type and effect combos. The constructor
        /// calls it once, after InitializeComponent; calling it again would attach each handler
        /// twice and add duplicate combo items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeEvents()
        {
            // Close and cancel share one handler; the sender decides whether the original slide is kept.
            this.closeButton.Click += this.ApplyButton_Click;
            this.cancelButton.Click += this.ApplyButton_Click;

            this.applyButton.Click += this.ExportCurrentSlide;
            this.addShapeButton.Click += this.SaveButton_Click;
            this.removeShapeButton.Click += this.ReadSlideButton_Click;
            this.moveUpButton.Click += this.OpenButton_Click;
            this.moveDownButton.Click += this.ExportButton_Click;
            this.importButton.Click += this.FillPictureButton_Click;
            this.chooseFillButton.Click += this.ShapeCount_Changed;
            this.previewBox.Paint += this.PreviewBox_Paint;

            // Clicks on the split button's dropdown items go to HandleCommand, including the
            // single item added in the constructor.
            this.sourcePanel.AddItemClicked(new SplitButton2.ItemClickHandler(this.HandleCommand));
            this.previewButton.Click += this.LoadTemplatePresentation;

            this.shapeTree.MouseDown += this.OnShapeTreeMouseDown;
            this.shapeTree.DrawNode += this.OnShapeTreeDrawNode;
            this.shapeTree.AfterSelect += this.OnShapeTreeAfterSelect;
            this.shapeListView.MouseDoubleClick += this.OnToggleButtonsClick;

            // All three check boxes share one handler, so a change in any of them reaches
            // OnShownInitialize.
            this.textEnableCheck.CheckStateChanged += this.OnShownInitialize;
            this.fillBackReplacedCheck.CheckStateChanged += this.OnShownInitialize;
            this.pictureEnableCheck.CheckStateChanged += this.OnShownInitialize;

            // Each item pairs an enum value with its display text; the enum value is what the item
            // holds as Value.
            this.textTypeCombo2.Items.Add(new ValueItem(SmartLayoutTextType.Title, "标题", null));
            this.textTypeCombo2.Items.Add(new ValueItem(SmartLayoutTextType.Subtitle, "副标题", null));
            this.textTypeCombo2.Items.Add(new ValueItem(SmartLayoutTextType.Content, "正文", null));
            this.textTypeCombo2.Items.Add(new ValueItem(SmartLayoutTextType.Other, "其他", null));

            this.pictureTypeCombo.Items.Add(new ValueItem(SmartLayoutPictureType.Background, "背景图", null));
            this.pictureTypeCombo.Items.Add(new ValueItem(SmartLayoutPictureType.PictureBox, "一般图片", null));
            this.pictureTypeCombo.Items.Add(new ValueItem(SmartLayoutPictureType.IconPic, "图标图片", null));

            this.pictureEffectCombo.Items.Add(new ValueItem(SmartLayoutPictureEffect.None, "无", null));
            this.pictureEffectCombo.Items.Add(new ValueItem(SmartLayoutPictureEffect.GaussianBlur, "高斯模糊", null));

            this.textEffectCombo.Items.Add(new ValueItem(SmartLayoutTextEffect.None, "无", null));
            this.textEffectCombo.Items.Add(new ValueItem(SmartLayoutTextEffect.SingleSplit, "单字分割", null));

            // Set after the items are added, so each of these combos displays each item's Name
            // property.
            this.textTypeCombo2.DisplayMember = "Name";
            this.textTypeCombo2.ValueMember = "Value";

            this.pictureTypeCombo.DisplayMember = "Name";
            this.pictureTypeCombo.ValueMember = "Value";

            this.pictureEffectCombo.DisplayMember = "Name";
            this.pictureEffectCombo.ValueMember = "Value";

            this.textEffectCombo.DisplayMember = "Name";
            this.textEffectCombo.ValueMember = "Value";
        }

        /// <summary>
        /// Maps the selected shape's slide-space bounds into preview-box pixels. Example: a 960×540
        /// slide fitted as (10, 20, 480, 270) gives a scale of 2 on both axes, so bounds (100, 50,
        /// 200, 100) become (50, 25, 100, 50), then (60, 45, 100, 50) after adding the offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapeTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            var tree = sender as TreeView;
            var selectedNode = tree.SelectedNode;
            // Nodes whose Tag is not a SmartLayoutShape return here, leaving highlightRect and the
            // rotation unchanged.
            if (selectedNode == null || !(selectedNode.Tag is SmartLayoutShape))
                return;

            var selectedShape = selectedNode.Tag as SmartLayoutShape;

            // 将幻灯片缩放到预览框范围内，得到左边和顶部偏移量
            var slideSize = this.layoutSource.SlideSize;
            // The fitted rectangle's size sets the scale, and its position is the margin added to
            // every mapped shape.
            var offset = ShapeArranger.GetInstance().ComputeFitRectangle(this.previewBox.Size, slideSize, false);

            // 计算比例
            var scaleWidth = this.layoutSource.SlideSize.Width / offset.Width;
            var scaleHeight = this.layoutSource.SlideSize.Height / offset.Height;

            // 调整与原图的比例
            var desRect = selectedShape.Bound;
            var resRect = new RectangleF(desRect.Left / scaleWidth, selectedShape.Bound.Top / scaleHeight,
                selectedShape.Bound.Width / scaleWidth, selectedShape.Bound.Height / scaleHeight);

            resRect.X += offset.X;
            resRect.Y += offset.Y;

            // 至少要1个像素
            if (resRect.Width < 1)
                resRect.Width = 1;

            if (resRect.Height < 1)
                resRect.Height = 1;

            // 调整后框出来
            this.highlightRect = resRect;
            this.selectedShapeRotation = selectedShape.Rotation;

            // 清除高亮
            this.ClearHighlight();

            // 重绘
            this.previewBox.Invalidate();

            // 选中节点
            this.SelectShapeNode(selectedNode);
        }

        /// <summary>
        /// Owner-draws each tree row in this order: a white wipe, a pale fill with a border for the
        /// selected node, a pale fill without a border for rows tied to the selected shape, then a
        /// kind badge and the shape name. Example: a row at X 19 with height 20 in a 200-px-wide
        /// client gets a 176×20 wipe, a 166×19 highlight box and a 17×17 badge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapeTreeDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Rows with no height, or lying fully above or below the visible tree, are skipped so
            // nothing is drawn off-screen.
            if (e.Bounds.Height == 0 || e.Bounds.Y + e.Bounds.Height <= 0 || e.Bounds.Y > this.shapeTree.Height)
                return;

            // The row is widened to the client width less 5 px so the background spans the whole
            // line, not just the label text.
            var originBounds = new Rectangle(
                e.Bounds.X,
                e.Bounds.Y,
                this.shapeTree.ClientRectangle.Width - e.Bounds.X - 5,
                e.Bounds.Height);

            // Ten pixels narrower and one pixel shorter than the wiped area, so the border's right
            // and bottom edges fall inside what was cleared.
            var nodeBounds = new Rectangle(originBounds.X, originBounds.Y, originBounds.Width - 10, originBounds.Height - 1);

            // 先清掉
            e.Graphics.FillRectangle(Brushes.White, originBounds);

            // 绘制背景框
            if (e.Node.IsSelected)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 243, 241)), nodeBounds);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(246, 177, 167)), nodeBounds);
            }

            var shape = e.Node.Tag as SmartLayoutShape;
            // Rows without a shape get only the wipe and, if selected, the highlight box; they get
            // no badge or name.
            if (shape == null)
                return;

            // An unselected row is tinted when its text index or picture index equals that of the
            // selected node's shape.
            if (!e.Node.IsSelected && (shape.IsPictureShape || shape.IsTextShape))
            {
                var isSelectedText = false;
                var isSelectedPic = false;
                var preNode = this.shapeTree.SelectedNode;

                if (preNode != null && preNode.Tag is SmartLayoutShape)
                {
                    var area = preNode.Tag as SmartLayoutShape;
                    // Int32.MinValue is used when the shape lacks that kind of object, so a match
                    // is possible only if the selected shape's index is also Int32.MinValue.
                    var textIndex = shape.IsTextShape ? shape.TextObj.Index : Int32.MinValue;
                    var picIndex = shape.IsPictureShape ? shape.PictureObj.Index : Int32.MinValue;
                    isSelectedText = area.IsTextShape && area.TextObj.Index == textIndex;
                    isSelectedPic = area.IsPictureShape && area.PictureObj.Index == picIndex;
                }

                if (isSelectedText || isSelectedPic)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 243, 241)), nodeBounds);
                }
            }

            // 显示图片
            var imgBound = new Rectangle(originBounds.X + 1, originBounds.Y + 1, originBounds.Height - 3, originBounds.Height - 3);
            // The badge is a square whose side is the row height less 3. The text box sits one
            // pixel lower and is one pixel larger, so the glyph centres inside the border.
            var imgTextBound = new Rectangle(originBounds.X + 1, originBounds.Y + 2, originBounds.Height - 2, originBounds.Height - 2);

            var txt = "文";
            var bgColor = Color.White;
            var textColor = Color.Black;

            // 判断是图片还是文本
            if (shape.IsTextShape && shape.IsPictureShape)
            {
                // A shape that is both text and picture gets a white badge with a combined label.
                // Text-only and picture-only shapes get their own colours, and a shape that is
                // neither falls to the last branch.
                txt = "文/";
                bgColor = Color.FromArgb(255, 255, 255);
                textColor = Color.FromArgb(0, 0, 0);
            }
            else if (shape.IsTextShape)
            {
                txt = "文";
                bgColor = Color.FromArgb(184, 227, 225);
                textColor = Color.FromArgb(25, 81, 117);
            }
            else if (shape.IsPictureShape)
            {
                txt = "图";
                bgColor = Color.FromArgb(224, 238, 183);
                textColor = Color.FromArgb(74, 93, 16);
            }
            else
            {
                txt = "文";
                bgColor = Color.FromArgb(255, 220, 199);
                textColor = Color.FromArgb(165, 68, 9);
            }

            // Centred both ways so the one or two characters sit in the middle of the badge.
            var textFormat = new StringFormat();
            textFormat.LineAlignment = StringAlignment.Center;
            textFormat.Alignment = StringAlignment.Center;

            e.Graphics.FillRectangle(new SolidBrush(bgColor), imgBound);
            e.Graphics.DrawRectangle(new Pen(textColor), imgBound);
            e.Graphics.DrawString(txt, new Font(this.shapeTree.Font.FontFamily, 8.5f), new SolidBrush(textColor), imgTextBound, textFormat);

            // 显示文字
            var textBound = new Rectangle(imgBound.Right + 2, originBounds.Y, originBounds.Width - imgBound.Width, originBounds.Height);
            // The name starts 2 px right of the badge and is centred only vertically, so it stays
            // left-aligned.
            var stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(shape.ShapeName, this.shapeTree.Font, new SolidBrush(this.shapeTree.ForeColor), textBound, stringFormat);
        }

        /// <summary>
        /// Selects a node only when the click lands right of the node's left edge, on its label
        /// rather than the indent. Setting SelectedNode raises AfterSelect when the selection
        /// changes. Clicks on empty space or in the indent call ClearHighlight instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapeTreeMouseDown(object sender, MouseEventArgs e)
        {
            var node = this.shapeTree.GetNodeAt(e.X, e.Y);
            if (node != null)
            {
                if (node.Bounds.Left < e.X)
                {
                    this.shapeTree.SelectedNode = node;
                    return;
                }
            }
            this.ClearHighlight();
        }
    }
}
