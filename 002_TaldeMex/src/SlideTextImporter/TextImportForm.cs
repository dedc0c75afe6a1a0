/*
 * Collects typed text, image files and selected PowerPoint shapes into an ordered item list, then
 * turns them into shapes on one slide and passes them to ShapeAnimator with the chosen timing
 * settings. Text from the left box becomes an item through the add button or the Enter key. The
 * two source buttons add image files and the current shape selection. Items already in the list
 * are edited in place, either through the overlaid edit box or through a file dialog.
 * ApplyButton_Click walks the items in list order, builds one Shape list, hands it to
 * ShapeAnimator and disposes the form. The editing and editingItem fields are shared by
 * ItemEdited, the edit box handlers, AddButton_Click and ExitEditModel, and those methods reset
 * them together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using App.Common;
using App.Controls;
using App.Controls2;
using App.Images;
using App.ItemPanels;
using App.Layout;
using App.TextInput;
using ButtonControls2;
using Editing;
using Controls;
using Controls2;
using Dialogs3;
using PowerPointClipboard;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using ShapeArrangement;
using SlideAnimation2;
using Telemetry.Usage;
using Image = System.Drawing.Image;
using Font = System.Drawing.Font;
using Application = System.Windows.Forms.Application;
using Label = System.Windows.Forms.Label;

namespace SlideTextImporter
{
    internal class TextImportForm : TitleBarForm, IItemEditor
    {
        private Dictionary<Shape, string> shapeTexts;

        /// <summary>
        /// Set once the missing-selection message has appeared, so later clicks with nothing
        /// selected stay silent for the life of this form.
        /// </summary>
        private bool selectionWarningShown;

        /// <summary>
        /// True while an item edit is in progress. ItemEdited sets it, and ExitEditModel clears it.
        /// </summary>
        private bool editing;

        /// <summary>
        /// The text item whose text is mirrored live from editTextBox. It is null whenever no text
        /// edit is open.
        /// </summary>
        private ItemPanel.ShapeItem editingItem;

        /// <summary>
        /// The animation order direction passed to PromptAndInsertShapes. OrderButton_Click flips
        /// it and swaps the button images to match.
        /// </summary>
        private bool normalOrder;

        private IContainer components;

        private ItemPanel itemPanel;

        private DesignPanel inputPanel;

        private DesignPanel listPanel;

        private RoundedButton applyButton;

        private PlaceholderTextBox inputTextBox;

        private StatefulButton fromFileButton;

        private StatefulButton fromShapesButton;

        private TableLayoutPanel inputLayout;

        private DesignPanel addButtonPanel;

        private StatefulButton addButton;

        private Label animationListLabel;

        private Label objectListLabel;

        private Panel sourceButtonsPanel;

        private Label progressLabel;

        /// <summary>
        /// Hidden multiline box that ItemEdited lays over a text item's rendered bounds for inline
        /// editing.
        /// </summary>
        private PlaceholderTextBox editTextBox;

        private TableLayoutPanel mainLayout;

        /// <summary>
        /// Its selected index picks the trigger argument in ApplyButton_Click, with index 0 handled
        /// as a special case.
        /// </summary>
        private FlatComboBox triggerComboBox;

        private AnimCheckBox repeatCheckBox;

        private NumericUpDown2 delayUpDown;

        private StatefulButton orderButton;

        public TextImportForm()
        {
            shapeTexts = new Dictionary<Shape, string>();
            normalOrder = true;

            InitializeComponent();
            
            // Hands the panel this form, which supplies ItemEdited, IsEditing and ExitEditModel as
            // its IItemEditor methods.
            itemPanel.SetEditHost(this);
        }

        public void ResizeItemListToPanel(object sender, EventArgs e)
        {
            // Sized from the form's width rather than from listPanel's, leaving a 10-pixel margin.
            // For example, a 679-wide form gives a 669-wide list.
            itemPanel.Width = Size.Width - 10;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // In edit mode the inline edit box holds the text, so it is written back to the item
            // and an item left empty is removed once.
            if (editingItem != null && editing)
            {
                // Written back before the empty check, so clearing the edit box deletes the item.
                editingItem.Text = editTextBox.Text;
                if (string.IsNullOrEmpty(editingItem.Text))
                {
                    itemPanel.RemoveItem(editingItem, true);
                    editingItem = null;
                }
                itemPanel.RefreshLayout();
                inputTextBox.Clear();

                // Runs after editingItem may already be null, so a removed item is not touched a
                // second time. This call hides and empties the edit box.
                ExitEditModel();
            }
            else
            {
                // Empty input adds nothing. A single Enter on an empty box is therefore ignored.
                if (string.IsNullOrEmpty(inputTextBox.Text))
                {
                    return;
                }
                
                itemPanel.AddItem(new ItemPanel.ShapeItem()
                {
                    Text = inputTextBox.Text
                });
                inputTextBox.Clear();
            }
        }

        private void FromFileButton_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(
                "Add_Content",
                "False",
                "Type",
                "File");

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            // Four filter entries in total; the last one accepts both gif and tif files.
            dialog.Filter = "*.png|*.png|*.jpg|*.jpg|*.bmp|*.bmp|Files(*.gif,*.tif)|*.gif;*.tif";
            dialog.FilterIndex = 1;
            dialog.Title = "Open";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string file in dialog.FileNames)
                {
                    // Paths that no longer exist are skipped silently, and no empty item is
                    // created for them.
                    if (File.Exists(file))
                    {
                        itemPanel.AddItem(new ItemPanel.ShapeItem()
                        {
                            Kind = ItemPanel.ItemKind.Image,
                            Text = file,
                            IsEnabled = false
                        });
                    }
                }
            }
        }

        private void FromShapesButton_Click(object sender, EventArgs e)
        {
            UsageTracker.GetInstance().Record(
                "Add_Content",
                "False",
                "Type",
                "Shape");

            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeRange shapes = PowerPointHelpers.GetSelectedShapeRange();
                foreach (Shape shape in shapes)
                {
                    // Skips shapes with a text frame, no visible fill, no visible line and empty
                    // text: a blank, invisible text box would give an item with nothing to show.
                    if (shape.HasTextFrame == MsoTriState.msoTrue && shape.Fill.Visible == MsoTriState.msoFalse
                        && shape.Line.Visible == MsoTriState.msoFalse
                        && string.IsNullOrEmpty(shape.TextFrame2.TextRange.Text))
                    {
                        continue;
                    }

                    // The shape itself is kept for ApplyButton_Click. The return value of the
                    // temp-file export is stored as the item's Text.
                    itemPanel.AddItem(new ItemPanel.ShapeItem()
                    {
                        Kind = ItemPanel.ItemKind.Shape,
                        SourceShape = shape,
                        Text = PowerPointHelper2.ExportShapeToTempFile(shape, true, 0, 0, "")
                    });
                }
            }
            else
            {
                if (!selectionWarningShown)
                {
                    selectionWarningShown = true;
                    MessageDisplay.Show2("您尚未选中当前幻灯片中的对象，无法使用此功能！", this, "PowerPoint Animator");
                }
            }
        }

        public void ItemEdited(ItemPanel.ShapeItem item)
        {
            UsageTracker.GetInstance().Record(
                "Add_Content",
                "True",
                "Type",
                StringTable.GetString2(229570));

            editing = true;
            // Image items are edited by choosing new files. The first existing file replaces this
            // item's path, and each later one is inserted after the previously placed item. For
            // example, choosing A, B and C gives the order A, B, C, because item advances to each
            // new insert.
            if (item.Kind == ItemPanel.ItemKind.Image)
            {
                var dialog = new OpenFileDialog();
                dialog.Multiselect = true;
                dialog.Filter = "*.png|*.png|*.jpg|*.jpg|*.bmp|*.bmp|Files(*.gif,*.tif)|*.gif;*.tif";
                dialog.FilterIndex = 1;
                dialog.Title = "Open";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var once = true;

                    foreach (string file in dialog.FileNames)
                    {
                        if (File.Exists(file) && once)
                        {
                            once = false;
                            item.Text = file;
                        }
                        else if (File.Exists(file))
                        {
                            var next = new ItemPanel.ShapeItem()
                            {
                                Kind = ItemPanel.ItemKind.Image,
                                Text = file,
                                IsEnabled = false
                            };
                            itemPanel.InsertItemAfter(item, next);

                            item = next;
                        }
                    }
                }

                // A file choice finishes at once, so no edit stays open afterwards.
                editing = false;
            }
            else if (item.Kind == ItemPanel.ItemKind.Text)
            {
                editingItem = item;
                editTextBox.Visible = true;
                // The edit box is placed at the item's render position. It is made 2 pixels wider
                // and 10 pixels taller than the item, so the text fits without clipping.
                editTextBox.Location = new Point(item.RenderBounds.X, item.RenderBounds.Y);
                editTextBox.Size = new Size(editingItem.RenderBounds.Width + 2, editingItem.RenderBounds.Height + 10);
                editTextBox.Text = item.Text;
                editTextBox.Focus();
                // Puts the caret after the existing text instead of selecting all of it.
                editTextBox.SelectionStart = editTextBox.Text.Length;
            }
            else
            {
                editing = false;
                editingItem = null;
            }
        }

        /// <summary>
        /// Reports the flag that ItemEdited sets and ExitEditModel clears.
        /// </summary>
        public bool IsEditing()
        {
            return editing;
        }

        public void ExitEditModel()
        {
            if (editingItem != null)
            {
                editingItem.Text = editTextBox.Text;
                // The layout is refreshed before the empty check, so the panel reflects the final
                // text even when the item is removed right after.
                itemPanel.RefreshLayout();
                if (string.IsNullOrEmpty(editingItem.Text))
                {
                    itemPanel.RemoveItem(editingItem, true);
                    editingItem = null;
                }
            }

            // All edit state is reset even when no item was open, so calling this twice is
            // harmless.
            editing = false;
            editingItem = null;
            editTextBox.Visible = false;
            editTextBox.Text = string.Empty;
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            itemPanel.ClearItems();
            itemPanel.RefreshLayout();
        }

        private void TextImportForm_Load(object sender, EventArgs e)
        {
            inputTextBox.Focus();
            inputTextBox.Invalidate();
        }

        private void EditTextBox_Commit(object sender, EventArgs e)
        {
            ExitEditModel();
        }

        private void TextImportForm_VisibleChanged(object sender, EventArgs e)
        {
            inputTextBox.SelectAll();
            inputTextBox.Invalidate();
        }

        private void EditTextBox_TextChanged(object sender, EventArgs e)
        {
            // While a text item is open, each keystroke updates the item, re-lays the panel and
            // resizes the edit box to the item's new bounds. This keeps the box covering the item
            // as the text wraps.
            if (editingItem != null)
            {
                editingItem.Text = editTextBox.Text;
                itemPanel.RefreshLayout();
                editTextBox.Size = new Size(editingItem.RenderBounds.Width + 2, editingItem.RenderBounds.Height + 10);
            }
        }

        private void InputTextBox_Enter(object sender, EventArgs e)
        {
            inputTextBox.Invalidate();
        }

        private void InputTextBox_MouseEnter(object sender, EventArgs e)
        {
            inputTextBox.Invalidate();
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // The button is disabled and DoEvents lets the progress label paint before the slow
            // PowerPoint work starts.
            applyButton.Enabled = false;
            progressLabel.Visible = true;
            progressLabel.Text = "正在准备";
            Application.DoEvents();
            var sequences = itemPanel.GetItems();
            // Text still sitting in the input box is added as a final text item, so it is applied
            // without a separate Add.
            if (!string.IsNullOrEmpty(inputTextBox.Text))
            {
                sequences.Add(new ItemPanel.ShapeItem()
                {
                    Kind = ItemPanel.ItemKind.Text,
                    Text = inputTextBox.Text
                });
            }

            if (sequences.Count > 0)
            {
                // Uses the active presentation, or creates one when none is open.
                var presentation = PowerPointHelpers.HasActivePresentation() ? PowerPointHelpers.GetActivePresentation() : PowerPointHelpers.AddNewPresentation(true);
                var shapes = new List<Shape>();
                // PowerPoint collections are 1-based, so [1] is the first selected slide. With no
                // slide selected, a blank slide is inserted at position 1.
                var slide = PowerPointHelpers.HasSelectedSlides(null) ? PowerPointHelpers.GetSelectedSlides()[1] : null;
                var size = PowerPointHelpers.GetSlideSize();

                if (slide == null)
                {
                    slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
                }

                foreach (ItemPanel.ShapeItem sequence in sequences)
                {
                    if (sequence.Kind == ItemPanel.ItemKind.Text)
                    {
                        // Line breaks are turned into carriage returns before the split. The split
                        // itself cuts only at spaces, commas and semicolons and drops empty
                        // pieces. For example, "a b,,c" gives three text boxes: a, b and c.
                        var text = sequence.Text.Replace(((char)10).ToString(), ((char)13).ToString());
                        text = text.Replace(((char)11).ToString(), ((char)13).ToString());
                        text = text.Replace(((char)13).ToString(), ((char)13).ToString());
                        text = text.Replace("\r\n", ((char)13).ToString());
                        text = text.Replace("\n", ((char)13).ToString());
                        var lines = text.Split(new char[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                        shapes.AddRange(
                            ShapeAnimator.GetInstance().AddTextboxesToSlide(new List<string>(lines.ToArray()), 40, 80).ToArray());
                    }
                    else if (sequence.Kind == ItemPanel.ItemKind.Image
                             && System.IO.File.Exists(sequence.Text))
                    {
                        RectangleF rect = Rectangle.Empty;

                        using (var image = Image.FromFile(sequence.Text))
                        {
                            rect.Width = image.Width;
                            rect.Height = image.Height;
                        }

                        // Only images at least half the slide's width or height are fitted into a
                        // half-slide box. For example, on a 960x540 slide, a 600x300 image is
                        // fitted because 600 >= 480, while a 400x200 image keeps its pixel size at
                        // 0,0.
                        if (rect.Width >= size.Width/2 || rect.Height >= size.Height/2)
                        {
                            // Without a stored ImageSize the rectangle is computed from the file;
                            // otherwise the stored size is fitted into the box.
                            if (sequence.ImageSize == Size.Empty)
                            {
                                rect = ShapeArranger.GetInstance().GetCroppedImageRect(
                                    new SizeF(size.Width/2, size.Height/2), sequence.Text, false);
                            }
                            else
                            {
                                rect = ShapeArranger.GetInstance().ComputeFitRectangle(
                                    new SizeF(size.Width/2, size.Height/2), sequence.ImageSize, false);
                            }
                        }

                        shapes.Add(slide.Shapes.AddPicture(sequence.Text, MsoTriState.msoFalse, MsoTriState.msoTrue, rect.X,
                            rect.Y, rect.Width, rect.Height));
                    }
                    else if (sequence.Kind == ItemPanel.ItemKind.Shape
                             && PowerPointHelpers.IsShapeAccessible(sequence.SourceShape))
                    {
                        shapes.Add(sequence.SourceShape);
                    }

                    // Shows a position scaled from 0 to 20. For example, item 2 of 4 gives 2/4*20
                    // = 10, shown as "10.0".
                    progressLabel.Text =
                        string.Format("正在生成{0}",
                            ((sequences.IndexOf(sequence) + 1)/(float) sequences.Count*20).ToString(".0#"));
                    Application.DoEvents();
                }

                // Index 0 passes int.MaxValue and lets the Ctrl key decide binderOnly. Other
                // indices pass the index itself, with binderOnly always true.
                var index = triggerComboBox.SelectedIndex == 0 ? int.MaxValue : triggerComboBox.SelectedIndex;
                var binderOnly = triggerComboBox.SelectedIndex == 0
                    ? PowerPointHelpers.IsControlPressed()
                    : true;

                if (shapes.Count > 0)
                {
                    // The delay is read from the box's text even when the box is hidden because
                    // repeat is off.
                    ShapeAnimator.GetInstance().PromptAndInsertShapes(shapes, null, index, binderOnly, this, progressLabel,
                        repeatCheckBox.Checked, Convert.ToSingle(delayUpDown.Text), normalOrder);
                }
                
                // The form is disposed once shapes have been built, even when the list produced no
                // shapes.
                Dispose();
            }
            else
            {
                MessageDisplay.Show2("请先设定动画对象！", this, "PowerPoint Animator");
            }

            applyButton.Enabled = true;
        }

        private void RepeatCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The delay box is shown only while repeat is checked.
            delayUpDown.Visible = repeatCheckBox.Checked;
        }

        private void OrderButton_Click(object sender, EventArgs e)
        {
            normalOrder = !normalOrder;
            orderButton.HoverImage = normalOrder ? ImageResources2.LoadBitmap30() : ImageResources2.Image47();
            orderButton.NormalImage = normalOrder ? ImageResources2.LoadBitmap29() : ImageResources2.Image46();
        }

        /// <summary>
        /// Releases designer-owned components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-column layout: the input panel on the left, a 20-pixel gap, and the list
        /// panel on the right. editTextBox and progressLabel sit hidden above itemPanel. Enter in
        /// the input box runs AddButton_Click, and Enter in the edit box runs EditTextBox_Commit.
        /// The "动画列表" label also runs FromShapesButton_Click. The trigger box holds five entries
        /// whose index ApplyButton_Click maps to the trigger argument. The delay box accepts 0 to
        /// 59 in steps of 0.1. The form's Enter and MouseEnter events both only repaint the input
        /// box.
        /// </summary>
        private void InitializeComponent()
        {
            inputPanel = new DesignPanel();
            inputLayout = new TableLayoutPanel();
            inputTextBox = new PlaceholderTextBox();
            addButtonPanel = new DesignPanel();
            addButton = new StatefulButton();
            sourceButtonsPanel = new Panel();
            fromFileButton = new StatefulButton();
            fromShapesButton = new StatefulButton();
            listPanel = new DesignPanel();
            editTextBox = new PlaceholderTextBox();
            progressLabel = new Label();
            itemPanel = new ItemPanel();
            applyButton = new RoundedButton();
            animationListLabel = new Label();
            objectListLabel = new Label();
            mainLayout = new TableLayoutPanel();
            triggerComboBox = new FlatComboBox();
            repeatCheckBox = new AnimCheckBox();
            delayUpDown = new NumericUpDown2();
            orderButton = new StatefulButton();
            inputPanel.SuspendLayout();
            inputLayout.SuspendLayout();
            addButtonPanel.SuspendLayout();
            sourceButtonsPanel.SuspendLayout();
            listPanel.SuspendLayout();
            ((ISupportInitialize) applyButton).BeginInit();
            mainLayout.SuspendLayout();
            SuspendLayout();
            inputPanel.BackColor = Color.White;
            inputPanel.DrawBottomLine = true;
            inputPanel.BorderColor = Color.FromArgb(194, 194, 194);
            inputPanel.DrawLeftLine = true;
            inputPanel.DrawRightLine = true;
            inputPanel.DrawTopLine = true;
            inputPanel.ShowBorder = true;
            inputPanel.BorderWidth = 2;
            inputPanel.Controls.Add(inputLayout);
            inputPanel.Dock = DockStyle.Fill;
            inputPanel.Location = new Point(3, 3);
            inputPanel.Name = "roundRectPanel1";
            inputPanel.BottomBorderOffset = 0;
            inputPanel.RightBorderOffset = 0;
            inputPanel.Padding = new Padding(1);
            inputPanel.Size = new Size(301, 375);
            inputPanel.TabIndex = 51;
            inputLayout.ColumnCount = 1;
            inputLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            inputLayout.Controls.Add(inputTextBox, 0, 3);
            inputLayout.Controls.Add(addButtonPanel, 0, 4);
            inputLayout.Controls.Add(sourceButtonsPanel, 0, 1);
            inputLayout.Dock = DockStyle.Fill;
            inputLayout.Location = new Point(1, 1);
            inputLayout.Margin = new Padding(0);
            inputLayout.Name = "tableLayoutPanel1";
            inputLayout.RowCount = 5;
            inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 4f));
            inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 18f));
            inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
            inputLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 31f));
            inputLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            inputLayout.Size = new Size(299, 373);
            inputLayout.TabIndex = 0;
            inputTextBox.AcceptsReturn = true;
            inputTextBox.BorderStyle = BorderStyle.None;
            inputTextBox.Dock = DockStyle.Fill;
            inputTextBox.PlaceholderText = "输入文字并回车";
            inputTextBox.PlaceholderColor = Color.LightGray;
            inputTextBox.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            inputTextBox.ForeColor = Color.DimGray;
            inputTextBox.ImeMode = ImeMode.On;
            inputTextBox.Location = new Point(0, 27);
            inputTextBox.Margin = new Padding(0);
            inputTextBox.Multiline = true;
            inputTextBox.Name = "textBox1";
            inputTextBox.ShowBorder = false;
            inputTextBox.Size = new Size(299, 315);
            inputTextBox.TabIndex = 1;
            inputTextBox.CenterVertically = false;
            inputTextBox.AllowNewLine = false;
            inputTextBox.AddEnterPressedHandler(AddButton_Click);
            inputTextBox.Enter += InputTextBox_Enter;
            inputTextBox.MouseEnter += InputTextBox_MouseEnter;
            addButtonPanel.BackColor = Color.White;
            addButtonPanel.DrawBottomLine = false;
            addButtonPanel.BorderColor = Color.FromArgb(194, 194, 194);
            addButtonPanel.DrawLeftLine = false;
            addButtonPanel.DrawRightLine = false;
            addButtonPanel.DrawTopLine = true;
            addButtonPanel.ShowBorder = true;
            addButtonPanel.BorderWidth = 0;
            addButtonPanel.Controls.Add(addButton);
            addButtonPanel.Dock = DockStyle.Fill;
            addButtonPanel.Location = new Point(0, 342);
            addButtonPanel.Margin = new Padding(0);
            addButtonPanel.Name = "roundRectPanel3";
            addButtonPanel.BottomBorderOffset = 0;
            addButtonPanel.RightBorderOffset = 0;
            addButtonPanel.Padding = new Padding(0, 1, 0, 0);
            addButtonPanel.Size = new Size(299, 31);
            addButtonPanel.TabIndex = 51;
            addButton.BackColor = Color.White;
            addButton.BackgroundImage = ImageResources2.GetImage032();
            addButton.BackgroundImageLayout = ImageLayout.Zoom;
            addButton.DisabledImage = ImageResources2.GetImage01();
            addButton.HoverImage = ImageResources2.GetImage022();
            addButton.NormalImage = ImageResources2.GetImage032();
            addButton.PressedImage = ImageResources2.GetImage04();
            addButton.DisabledBorderColor = Color.White;
            addButton.DisabledBackColor = Color.Transparent;
            addButton.Dock = DockStyle.Fill;
            addButton.FlatAppearance.BorderColor = Color.White;
            addButton.FlatAppearance.BorderSize = 0;
            addButton.FlatStyle = FlatStyle.Flat;
            addButton.ForeColor = Color.Transparent;
            addButton.HoverBorderColor = Color.White;
            addButton.HoverBackColor = Color.Transparent;
            addButton.Location = new Point(0, 1);
            addButton.Margin = new Padding(0);
            addButton.Name = "button1";
            addButton.NormalBorderColor = Color.White;
            addButton.NormalBackColor = Color.Transparent;
            addButton.PressedBorderColor = Color.White;
            addButton.PressedBackColor = Color.Transparent;
            addButton.ShowBorder = false;
            addButton.ShowBackColor = false;
            addButton.Size = new Size(299, 30);
            addButton.TabIndex = 91;
            addButton.UseVisualStyleBackColor = false;
            addButton.Click += AddButton_Click;
            sourceButtonsPanel.Controls.Add(fromFileButton);
            sourceButtonsPanel.Controls.Add(fromShapesButton);
            sourceButtonsPanel.Dock = DockStyle.Fill;
            sourceButtonsPanel.Location = new Point(0, 4);
            sourceButtonsPanel.Margin = new Padding(0);
            sourceButtonsPanel.Name = "panel1";
            sourceButtonsPanel.Size = new Size(299, 18);
            sourceButtonsPanel.TabIndex = 52;
            fromFileButton.BackColor = Color.White;
            fromFileButton.BackgroundImage = ImageResources2.GetBitmap61();
            fromFileButton.BackgroundImageLayout = ImageLayout.Stretch;
            fromFileButton.DisabledImage = null;
            fromFileButton.HoverImage = ImageResources2.GetBitmap60();
            fromFileButton.NormalImage = ImageResources2.GetBitmap61();
            fromFileButton.PressedImage = ImageResources2.GetBitmap62();
            fromFileButton.DisabledBorderColor = Color.White;
            fromFileButton.DisabledBackColor = Color.Transparent;
            fromFileButton.FlatAppearance.BorderColor = Color.White;
            fromFileButton.FlatAppearance.BorderSize = 0;
            fromFileButton.FlatStyle = FlatStyle.Flat;
            fromFileButton.ForeColor = Color.Transparent;
            fromFileButton.HoverBorderColor = Color.White;
            fromFileButton.HoverBackColor = Color.Transparent;
            fromFileButton.Location = new Point(4, 0);
            fromFileButton.Margin = new Padding(0);
            fromFileButton.Name = "button1";
            fromFileButton.NormalBorderColor = Color.White;
            fromFileButton.NormalBackColor = Color.Transparent;
            fromFileButton.PressedBorderColor = Color.White;
            fromFileButton.PressedBackColor = Color.Transparent;
            fromFileButton.ShowBorder = false;
            fromFileButton.ShowBackColor = false;
            fromFileButton.Size = new Size(18, 18);
            fromFileButton.TabIndex = 91;
            HelpToolTip.SetToolTip(fromFileButton, "从文件载入图片");
            fromFileButton.UseVisualStyleBackColor = false;
            fromFileButton.Click += FromFileButton_Click;
            fromShapesButton.BackColor = Color.Transparent;
            fromShapesButton.BackgroundImage = ImageResources2.zRbAbrpdeA();
            fromShapesButton.BackgroundImageLayout = ImageLayout.Stretch;
            fromShapesButton.DisabledImage = null;
            fromShapesButton.HoverImage = ImageResources2.ImageResource27();
            fromShapesButton.NormalImage = ImageResources2.zRbAbrpdeA();
            fromShapesButton.PressedImage = ImageResources2.ImageResource29();
            fromShapesButton.DisabledBorderColor = Color.White;
            fromShapesButton.DisabledBackColor = Color.Transparent;
            fromShapesButton.FlatAppearance.BorderColor = Color.White;
            fromShapesButton.FlatAppearance.BorderSize = 0;
            fromShapesButton.FlatStyle = FlatStyle.Flat;
            fromShapesButton.ForeColor = Color.Transparent;
            fromShapesButton.HoverBorderColor = Color.White;
            fromShapesButton.HoverBackColor = Color.Transparent;
            fromShapesButton.Location = new Point(29, 0);
            fromShapesButton.Margin = new Padding(0);
            fromShapesButton.Name = "button2";
            fromShapesButton.NormalBorderColor = Color.White;
            fromShapesButton.NormalBackColor = Color.Transparent;
            fromShapesButton.PressedBorderColor = Color.White;
            fromShapesButton.PressedBackColor = Color.Transparent;
            fromShapesButton.ShowBorder = false;
            fromShapesButton.ShowBackColor = false;
            fromShapesButton.Size = new Size(18, 18);
            fromShapesButton.TabIndex = 92;
            HelpToolTip.SetToolTip(fromShapesButton, "从已有的形状中选取，可以选取多个,如果一开始选择了一个文本框，按回车后不会产生动画");
            fromShapesButton.UseVisualStyleBackColor = false;
            fromShapesButton.Click += FromShapesButton_Click;
            listPanel.AutoSize = true;
            listPanel.BackColor = Color.White;
            listPanel.DrawBottomLine = true;
            listPanel.BorderColor = Color.FromArgb(216, 216, 216);
            listPanel.DrawLeftLine = true;
            listPanel.DrawRightLine = true;
            listPanel.DrawTopLine = true;
            listPanel.ShowBorder = true;
            listPanel.BorderWidth = 2;
            listPanel.Controls.Add(editTextBox);
            listPanel.Controls.Add(progressLabel);
            listPanel.Controls.Add(itemPanel);
            listPanel.Dock = DockStyle.Fill;
            listPanel.Location = new Point(330, 3);
            listPanel.Name = "roundRectPanel2";
            listPanel.BottomBorderOffset = 0;
            listPanel.RightBorderOffset = 0;
            listPanel.Padding = new Padding(1);
            listPanel.Size = new Size(302, 375);
            listPanel.TabIndex = 51;
            listPanel.SizeChanged += ResizeItemListToPanel;
            editTextBox.AcceptsReturn = true;
            editTextBox.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            editTextBox.BackColor = Color.White;
            editTextBox.BorderStyle = BorderStyle.None;
            editTextBox.PlaceholderText = "输入文字并回车";
            editTextBox.PlaceholderColor = Color.DarkGray;
            editTextBox.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            editTextBox.ForeColor = Color.FromArgb(64, 64, 64);
            editTextBox.ImeMode = ImeMode.On;
            editTextBox.Location = new Point(0, 142);
            editTextBox.Margin = new Padding(0);
            editTextBox.Multiline = true;
            editTextBox.Name = "textBoxEdit";
            editTextBox.ShowBorder = true;
            editTextBox.Size = new Size(298, 63);
            editTextBox.TabIndex = 98;
            editTextBox.CenterVertically = true;
            editTextBox.Visible = false;
            editTextBox.AllowNewLine = false;
            editTextBox.AddEnterPressedHandler(EditTextBox_Commit);
            progressLabel.BackColor = Color.Gray;
            progressLabel.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            progressLabel.ForeColor = Color.White;
            progressLabel.Location = new Point(58, 169);
            progressLabel.Name = "wordAnimation1";
            progressLabel.Size = new Size(180, 48);
            progressLabel.TabIndex = 98;
            progressLabel.Text = "正在完成,按ESC键可中断";
            progressLabel.TextAlign = ContentAlignment.MiddleCenter;
            progressLabel.Visible = false;
            itemPanel.AutoScroll = true;
            itemPanel.BackColor = Color.White;
            itemPanel.Dock = DockStyle.Fill;
            itemPanel.Location = new Point(1, 1);
            itemPanel.Name = "sortAnimationList1";
            itemPanel.PanelColor = Color.FromArgb(252, 252, 252);
            itemPanel.Size = new Size(300, 373);
            itemPanel.TabIndex = 0;
            applyButton.AutoSize = false;
            applyButton.BackgroundImageLayout = ImageLayout.Center;
            applyButton.BorderColor = Color.FromArgb(235, 94, 71);
            applyButton.HoverBorderColor = Color.FromArgb(255, 99, 71);
            applyButton.PressedBorderColor = Color.FromArgb(222, 84, 61);
            applyButton.BorderWidth = 1;
            applyButton.FillColor = Color.FromArgb(235, 94, 71);
            applyButton.ButtonFont = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            applyButton.DialogResult = DialogResult.None;
            applyButton.DisabledColor = Color.FromArgb(204, 204, 204);
            applyButton.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            applyButton.ForeColor = Color.White;
            applyButton.HoverColor = Color.FromArgb(255, 99, 71);
            applyButton.Location = new Point(546, 458);
            applyButton.Name = "DoButton";
            applyButton.PressedColor = Color.FromArgb(222, 84, 61);
            applyButton.Radius = 2;
            applyButton.ShowBorder = false;
            applyButton.Size = new Size(107, 32);
            applyButton.TabIndex = 52;
            applyButton.TabStop = false;
            applyButton.Text = "应用";
            applyButton.TextColor = Color.White;
            applyButton.DisabledTextColor = Color.Gray;
            applyButton.HoverTextColor = Color.White;
            applyButton.Click += ApplyButton_Click;
            animationListLabel.AutoSize = true;
            animationListLabel.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            animationListLabel.ForeColor = Color.FromArgb(18, 18, 18);
            animationListLabel.Location = new Point(348, 45);
            animationListLabel.Name = "label2";
            animationListLabel.Size = new Size(68, 20);
            animationListLabel.TabIndex = 94;
            animationListLabel.Text = "动画列表";
            animationListLabel.Click += FromShapesButton_Click;
            objectListLabel.AutoSize = true;
            objectListLabel.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            objectListLabel.ForeColor = Color.FromArgb(18, 18, 18);
            objectListLabel.Location = new Point(20, 42);
            objectListLabel.Name = "label1";
            objectListLabel.Size = new Size(102, 20);
            objectListLabel.TabIndex = 94;
            objectListLabel.Text = "对象添加列表";
            mainLayout.ColumnCount = 3;
            mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            mainLayout.Controls.Add(inputPanel, 0, 0);
            mainLayout.Controls.Add(listPanel, 2, 0);
            mainLayout.Location = new Point(21, 68);
            mainLayout.Name = "tableLayoutPanel2";
            mainLayout.RowCount = 1;
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 381f));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 381f));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 381f));
            mainLayout.Size = new Size(635, 381);
            mainLayout.TabIndex = 96;
            triggerComboBox.BackColor = Color.White;
            triggerComboBox.SetTag(null);
            triggerComboBox.HoverBorderColor = Color.Red;
            triggerComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            triggerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            triggerComboBox.FlatStyle = FlatStyle.Flat;
            triggerComboBox.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            triggerComboBox.ForeColor = Color.Black;
            triggerComboBox.FormattingEnabled = true;
            triggerComboBox.SetArrowColor(Color.Black);
            triggerComboBox.SetItemHeight(15);
            triggerComboBox.Items.AddRange(new object[]
            {
                "与上一次动画同时播放",
                "相当于前 1 次",
                "相当于前 2 次",
                "相当于前 3 次",
                "相当于前 4 次"
            });
            triggerComboBox.Location = new Point(95, 464);
            triggerComboBox.MaxDropDownItems = 100;
            triggerComboBox.Name = "cbxTrigger";
            triggerComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
            triggerComboBox.Size = new Size(153, 21);
            triggerComboBox.TabIndex = 97;
            repeatCheckBox.AutoSize = true;
            repeatCheckBox.BackColor = Color.Transparent;
            repeatCheckBox.BindData = null;
            repeatCheckBox.BRectangle = true;
            repeatCheckBox.Font = new Font("微软雅黑", 9f);
            repeatCheckBox.ForeColor = Color.FromArgb(66, 66, 66);
            repeatCheckBox.Location = new Point(23, 464);
            repeatCheckBox.Name = "cbxNTimes";
            repeatCheckBox.Size = new Size(75, 21);
            repeatCheckBox.TabIndex = 98;
            repeatCheckBox.Text = "重复播放";
            repeatCheckBox.UseVisualStyleBackColor = true;
            repeatCheckBox.CheckedChanged += RepeatCheckBox_CheckedChanged;
            delayUpDown.BoundControl = null;
            delayUpDown.SetTagValue(null);
            delayUpDown.LayoutType =
                NumericUpDown2.LayoutKind.ConstantWithChinese;
            delayUpDown.DecimalPlaces = 2;
            delayUpDown.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            delayUpDown.ForeColor = Color.FromArgb(66, 66, 66);
            delayUpDown.ShowUnit = true;
            delayUpDown.SetHideSelection(true);
            delayUpDown.StepSize = 0.1f;
            delayUpDown.ValueType =
                NumericTextBox.InputType.Decimal;
            delayUpDown.Location = new Point(251, 465);
            delayUpDown.Margin = new Padding(1);
            delayUpDown.MaximumValue = 59d;
            delayUpDown.SetMaxLength(32767);
            delayUpDown.MinimumValue = 0d;
            delayUpDown.MinimumSize = new Size(0, 18);
            delayUpDown.MixedState = false;
            delayUpDown.SetMultiline(true);
            delayUpDown.Name = "delayUpDown1";
            delayUpDown.Size = new Size(73, 20);
            delayUpDown.UnitSuffix = "0";
            delayUpDown.TabIndex = 99;
            delayUpDown.Text = "0";
            delayUpDown.SetTextAlign(HorizontalAlignment.Left);
            delayUpDown.TextColor = SystemColors.WindowText;
            HelpToolTip.SetToolTip(delayUpDown, "动画延迟设定从0到32，尽量不要超过35");
            delayUpDown.Visible = false;
            orderButton.BackColor = Color.White;
            orderButton.BackgroundImage = ImageResources2.LoadBitmap29();
            orderButton.BackgroundImageLayout = ImageLayout.Stretch;
            orderButton.DisabledImage = null;
            orderButton.HoverImage = ImageResources2.LoadBitmap30();
            orderButton.NormalImage = ImageResources2.LoadBitmap29();
            orderButton.PressedImage = null;
            orderButton.DisabledBorderColor = Color.White;
            orderButton.DisabledBackColor = Color.Transparent;
            orderButton.FlatAppearance.BorderColor = Color.White;
            orderButton.FlatAppearance.BorderSize = 0;
            orderButton.FlatStyle = FlatStyle.Flat;
            orderButton.ForeColor = Color.Transparent;
            orderButton.HoverBorderColor = Color.White;
            orderButton.HoverBackColor = Color.Transparent;
            orderButton.Location = new Point(518, 466);
            orderButton.Margin = new Padding(0);
            orderButton.Name = "NormalOrderButton";
            orderButton.NormalBorderColor = Color.White;
            orderButton.NormalBackColor = Color.Transparent;
            orderButton.PressedBorderColor = Color.White;
            orderButton.PressedBackColor = Color.Transparent;
            orderButton.ShowBorder = false;
            orderButton.ShowBackColor = false;
            orderButton.Size = new Size(24, 24);
            orderButton.TabIndex = 91;
            HelpToolTip.SetToolTip(orderButton, "动画顺序方向");
            orderButton.UseVisualStyleBackColor = false;
            orderButton.Click += OrderButton_Click;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(679, 505);
            Controls.Add(orderButton);
            Controls.Add(triggerComboBox);
            Controls.Add(delayUpDown);
            Controls.Add(repeatCheckBox);
            Controls.Add(mainLayout);
            Controls.Add(applyButton);
            Controls.Add(objectListLabel);
            Controls.Add(animationListLabel);
            Location = new Point(0, 0);
            Name = "frmAnimateBatchly";
            ShowRefreshButton = true;
            Text = "PowerPoint Animator - by 示例作者";
            TopMost = true;
            Load += TextImportForm_Load;
            VisibleChanged += TextImportForm_VisibleChanged;
            Enter += InputTextBox_MouseEnter;
            MouseEnter += InputTextBox_Enter;
            Controls.SetChildIndex(animationListLabel, 0);
            Controls.SetChildIndex(objectListLabel, 0);
            Controls.SetChildIndex(applyButton, 0);
            Controls.SetChildIndex(mainLayout, 0);
            Controls.SetChildIndex(repeatCheckBox, 0);
            Controls.SetChildIndex(delayUpDown, 0);
            Controls.SetChildIndex(triggerComboBox, 0);
            Controls.SetChildIndex(orderButton, 0);
            inputPanel.ResumeLayout(false);
            inputLayout.ResumeLayout(false);
            inputLayout.PerformLayout();
            addButtonPanel.ResumeLayout(false);
            sourceButtonsPanel.ResumeLayout(false);
            listPanel.ResumeLayout(false);
            listPanel.PerformLayout();
            ((ISupportInitialize) applyButton).EndInit();
            mainLayout.ResumeLayout(false);
            mainLayout.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
