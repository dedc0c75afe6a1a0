/*
 * Lets the user edit the first selected PowerPoint shape that has text: its line spacing, letter
 * spacing, width, height, text, warp or path effect, and a picture fill for each text fragment.
 * The constructor fills the effect list and the fragment table columns, then registers the form in
 * ControlCache. Showing the form or pressing refresh calls resetData. That method picks curShape,
 * copies its values into the controls, selects the matching effect and rebuilds the fragment rows.
 * Confirming through btnSelectClicked writes the control values back to curShape. When curShape is
 * null, confirming only hides the window and raises the terminated event.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Office.Core;

using SyvoMex.PocketControls.PaButton;

using PocketTable.Models;
using PocketTable.Events;

using SyvoMex;
using System.IO;

using App.Animation.Shared;
using App.Common;
using App.Controls2;
using App.Layout;
using AnimationModels;
using ControlRegistry;
using Controls;
using Controls2;
using Dialogs3;
using Labels;
using ShapeNameTranslation;
using PowerPointTools2;
using SlideShapeImport;

using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using StringTable = Resources3.StringTable;
using ShapeFileEntry = SlideShapeImport.ShapeImporter.ShapeFileEntry;
using ImageResources2 = App.Images.ImageResources2;
using BitmapResources = ImageResources.ImageResources2;

#endregion

namespace PowerPointTextTools
{
    /// <summary>
    /// Edits the text, spacing, size, warp effect and fragment pictures of the selected text shape.
    /// </summary>
    internal class ShapeTextEditorForm : TitleBarForm
    {
        /// <summary>
        /// Shape being edited, set only by resetData; null when nothing is selected or no selected
        /// shape has text, and btnSelectClicked writes nothing in that case.
        /// </summary>
        private Shape curShape = null;
        private System.ComponentModel.IContainer components;
        private DesignPanel mainPanel;
        private DesignPanel tablePanel;
        private DefaultLabel fragmentTitleLabel;
        private FlatComboBox warpComboBox;
        private RichTextBox txtMainText;
        private DefaultLabel warpLabel;
        private NumericUpDown2 letterrUpDown;
        private DefaultLabel letterSpacingLabel;
        private NumericUpDown2 spaceUpDown;
        private DefaultLabel lineSpacingLabel;
        private DefaultLabel textLabel;
        private DefaultLabel textTitleLabel;
        private Button removeFiledButton;
        private Button addFieldButton;
        private PictureBox picBox;
        private DesignPanel textPanel;
        private DesignPanel picPanel;
        private Button browseButton;
        /// <summary>
        /// Fragment table; every row created by initAnimationTableData keeps its ShapeFileEntry in
        /// Row.Tag, and the edit, export, preview and apply handlers read it back from there.
        /// </summary>
        private Table tableModel;
        private ToolTip toolTip;
        private LinkLabel helpLinkLabel;
        private Button exportPicButton;
        private NumericUpDown2 textHeightTextBox;
        private DefaultLabel widthLabel;
        private NumericUpDown2 textWidthTextBox;
        private DefaultLabel heightLabel;
        private DefaultLabel labelTextSize;
        private PaStyleButton btnSelect;
        private PaStyleButton editPicButton;
        private DefaultLabel pictureLabel;
        
        public ShapeTextEditorForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            // These two calls need the combo box and table that InitializeComponent has just
            // created, so they must come after it.
            initTextEffectsType();
            initAnimationTable();
            
            toolTip.SetToolTip(this.browseButton, StringTable.GetString("label.text.getformwordart"));
            toolTip.SetToolTip(this.addFieldButton, StringTable.GetString("label.pic.addWordArt"));
            toolTip.SetToolTip(this.removeFiledButton, StringTable.GetString("label.anim.del"));
            toolTip.SetToolTip(this.exportPicButton, StringTable.GetString("label.pic.exportpic"));
            toolTip.SetToolTip(this.picBox, StringTable.GetString("mark.tip.editpic"));
            // The same key is unregistered in afterClose and again in the finalizer.
            ControlCache.GetInstance().RegisterControl(this, ControlCache.ControlKey2.ShapeTextEditor);
        }
        ~ShapeTextEditorForm()
        {
            ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.ShapeTextEditor);
        }
        protected override void buttonRefresh_Click(object sender, EventArgs e)
        {
            resetData();
        }
        protected override void buttonExit_Click(Object sender, EventArgs e)
        {
            // Leaves without writing anything to the shape and hands focus back to the PowerPoint
            // application of the current animation.
            HideWindow();
            RaiseTerminated();
            
            AnimationStore.CurrentAnimation.Application.Activate();
        }
        protected override void afterClose()
        {
            ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.ShapeTextEditor);
        }

        /// <summary>
        /// Public way for other code to reload the controls from the current selection, the same as
        /// the refresh button.
        /// </summary>
        public void ReloadSelection() 
        {
            resetData();
        }

        protected override void afterDeactivate(object sender, EventArgs e)
        {
        }
        
        protected override void afterActivated(object sender, EventArgs e)
        {
        }

        private void btnSelectClicked(object sender, EventArgs e)
        {
            if (curShape != null)
            {
                // These two conversions sit outside any try block, so text that Convert.ToSingle
                // cannot parse throws out of this handler before size, text, effect or pictures
                // are applied.
                curShape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = Convert.ToSingle( spaceUpDown.Text);
                curShape.TextFrame2.TextRange.Font.Spacing = Convert.ToSingle(letterrUpDown.Text);
                try
                {
                    // A size is written only when it differs from the shape by more than 0.000001,
                    // so an untouched value, for example width 120 shown as "120", causes no
                    // write. A failure here shows a size error message and the method goes on to
                    // the text.
                    if (Math.Abs(curShape.Width - Convert.ToSingle(textWidthTextBox.Text)) > 0.000001)
                    {
                        curShape.Width = Convert.ToSingle(textWidthTextBox.Text);
                    }
                    
                    if (Math.Abs(curShape.Height - Convert.ToSingle(textHeightTextBox.Text)) > 0.000001)
                    {
                        curShape.Height = Convert.ToSingle(textHeightTextBox.Text);
                    }
                }
                catch (Exception)
                {
                    MessageDisplay.Show2(StringTable.GetString("mark.tip.textSizeError"));
                }
                
                try
                {
                    // Carriage returns are turned into line feeds on both sides before comparing,
                    // so the shape text is replaced only when the words differ and not when only
                    // the line-break characters differ.
                    if (curShape.TextFrame.TextRange.Text.Replace("\r", "\n") != txtMainText.Text.Replace("\r", "\n"))
                    {
                        curShape.TextFrame.TextRange.Text = txtMainText.Text;
                    }
                }
                catch (Exception)
                {
                    MessageDisplay.Show2(StringTable.GetString("mark.tip.getEditTextUIError"));
                }
                
                // The item's tag, set in initTextEffectsType, chooses the target: true means a
                // path format and false means a warp format.
                ValueItem item = this.warpComboBox.SelectedItem as ValueItem;
                if (item != null)
                {
                    if ((bool)item.GetTag())
                    {
                        curShape.TextFrame2.PathFormat = (MsoPathFormat)item.ObjValue;
                    }
                    else
                    {
                        curShape.TextFrame2.WarpFormat = (MsoWarpFormat)item.ObjValue;
                    }
                }
                
                ShapeFileEntry fragment;
                // Only rows that editPicButtonClick marked IsSelected get a picture fill. Each
                // fill covers the characters starting at Tag for Context characters, centred and
                // not tiled.
                foreach (Row row in tableModel.TableModel.Rows)
                {
                    fragment = (row.Tag as ShapeFileEntry);
                    if (fragment != null && fragment.IsSelected)
                    {
                        curShape.TextFrame2.TextRange.get_Characters((int)fragment.Tag, (int)fragment.Context).Font.Fill.UserPicture(fragment.TargetPath);
                        curShape.TextFrame2.TextRange.get_Characters((int)fragment.Tag, (int)fragment.Context).Font.Fill.TextureAlignment = MsoTextureAlignment.msoTextureCenter;
                        curShape.TextFrame2.TextRange.get_Characters((int)fragment.Tag, (int)fragment.Context).Font.Fill.TextureTile = MsoTriState.msoFalse;
                    }
                }
                
                // OK is set only when a shape was edited; the window hides in both cases.
                DialogResult = DialogResult.OK;
            }
            
            HideWindow();
            RaiseTerminated();
            
            AnimationStore.CurrentAnimation.Application.Activate();
        }
        
        private void resetData()
        {
            // The old shape is dropped first so a changed selection never leaves a stale shape to
            // be written to. With no selection the whole panel is disabled.
            curShape = null;
            mainPanel.Enabled = true;
            // 是否是文本框中选中了一个文本框对象
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                mainPanel.Enabled = false;
                return;
            }
            
            // Only the first shape in the selection that has a text frame with text is used; later
            // shapes are ignored.
            foreach(Shape s in PowerPointHelpers.GetSelectedShapeRange()) {
                if(s.HasTextFrame == MsoTriState.msoTrue && s.TextFrame.HasText == MsoTriState.msoTrue) {
                    curShape = s;
                    break;
                }
            }
            // 赋值
            if (curShape != null)
            {
                spaceUpDown.Text = curShape.TextFrame2.TextRange.ParagraphFormat.SpaceWithin.ToString();
                letterrUpDown.Text = curShape.TextFrame2.TextRange.Font.Spacing.ToString();
                txtMainText.Text = curShape.TextFrame.TextRange.Text;
                // The label shows the character count of the loaded text, the same value
                // TxtMainTextTextChanged keeps current while typing.
                this.labelTextSize.Text = String.Format(StringTable.GetString("mark.text.fontsize"), this.txtMainText.Text.Length);
                
                this.textWidthTextBox.Text = curShape.Width.ToString();
                this.textHeightTextBox.Text = curShape.Height.ToString();
                
                // Selecting an effect relies on the combo items already built in the constructor.
                // The fragment table is rebuilt for the new shape.
                initPathFormatState();
                
                initAnimationTableData();
            }
        }
        
        private void initTextEffectsType()
        {
            this.warpComboBox.Items.Clear();
            // Warp formats are added first with tag false, then path formats with tag true. The
            // Mixed value of both enums and the None path value are left out, so the list has no
            // "mixed" entry and no "none" entry for paths.
            Array values = System.Enum.GetValues(typeof(MsoWarpFormat));
            foreach (MsoWarpFormat item in values) {
                if(item != MsoWarpFormat.msoWarpFormatMixed) {
                    this.warpComboBox.Items.Add(new ValueItem(item, Translator.GetInstance().LookupTranslation("mark.title.", item.ToString(), true), false));
                }
            }

            values = System.Enum.GetValues(typeof(MsoPathFormat));
            foreach (MsoPathFormat item in values) {
                if(item != MsoPathFormat.msoPathTypeMixed && item != MsoPathFormat.msoPathTypeNone) {
                    this.warpComboBox.Items.Add(new ValueItem(item, Translator.GetInstance().LookupTranslation("mark.title.", item.ToString(), true), true));
                }
            }

            this.warpComboBox.DisplayMember = "displayFormat";
            this.warpComboBox.ValueMember = "objValue";
        }
 
        private void initPathFormatState()
        {
            if (curShape == null)
            {
                return;
            }
            
            MsoWarpFormat warf = curShape.TextFrame2.WarpFormat;
            MsoPathFormat path = curShape.TextFrame2.PathFormat;

            // A shape with no path format is matched against warp items and any other shape
            // against path items. When nothing matches, the combo box keeps its previous
            // selection.
            if (path == MsoPathFormat.msoPathTypeNone)
            {
                foreach (object item in this.warpComboBox.Items) {
                    ValueItem tmpItem = item as ValueItem;
                    if (tmpItem != null && !(bool)tmpItem.GetTag() && (MsoWarpFormat)tmpItem.ObjValue == warf)
                    {
                        this.warpComboBox.SelectedItem = item;
                        break;
                    }
                }
            }
            else
            {
                foreach (object item in this.warpComboBox.Items) {
                    ValueItem tmpItem = item as ValueItem;
                    if (tmpItem != null && (bool)tmpItem.GetTag() && (MsoPathFormat)tmpItem.ObjValue == path)
                    {
                        this.warpComboBox.SelectedItem = item;
                        break;
                    }
                }
            }
        }
        
        private void initAnimationTable()
        {
            // The columns take 5%, 75% and 12% of the table width; at 344 pixels that is 17, 258
            // and 41. The row starts with no rows.
            ImageColumn col1 = new ImageColumn(StringTable.GetString("mark.text.picture"), (int)(0.05 * this.tableModel.Width));
            col1.DrawText = false;
            TextColumn col2 = new TextColumn(StringTable.GetString("mark.text.texttext"), (int)(0.75 * this.tableModel.Width));
            col2.Editable = true;

            TextColumn col4 = new TextColumn(StringTable.GetString("mark.flag.typeinfo"), (int)(0.12 * this.tableModel.Width));
            col4.Editable = false;
            
            tableModel.ColumnModel = new ColumnModel(new Column[] {col1, col2, col4});
            tableModel.TableModel = new TableModel(new Row[] {});
            tableModel.TableModel.RowHeight = 20;
        }
        
        private void initAnimationTableData()
        {
            // Clearing and refilling between BeginUpdate and EndUpdate redraws the table once
            // instead of once per row.
            tableModel.BeginUpdate();
            tableModel.TableModel.Rows.Clear();
            if (curShape != null)
            {
                List<ShapeFileEntry> fragments = new List<ShapeFileEntry>();
                try
                {
                    // Rows are added only when the import returns S_OK. An exception is swallowed,
                    // which leaves the table empty or holding the rows added before the failure.
                    HRESULT hr = ShapeImporter.GetInstance().ImportEmbeddedFiles(curShape, ref fragments);
                    if (hr == HRESULT.S_OK)
                    {
                        // Fragment positions are 1-based and follow one another. For display names
                        // "Hello" and "World", the first gets Tag 1 with Context 5 and the second
                        // gets Tag 6 with Context 5.
                        int startPos = 1;
                        foreach(ShapeFileEntry item in fragments)
                        {
                            // The first cell's icon shows whether the fragment already has a
                            // picture file, that is, whether TargetPath is empty or not.
                            Cell cell1 = new Cell("", (item.TargetPath == String.Empty)?ImageResources2.Image11():ImageResources2.Image12());
                            cell1.ImageSizeMode = ImageSizeMode.ScaledToFit;
                            Cell cell2 = new Cell(item.DisplayName);
                            Cell cell3 = new Cell("");
                            Row row = new Row(new Cell[] {cell1, cell2, cell3});
                            item.Tag = startPos;
                            item.Context = item.DisplayName.Length;
                            startPos += item.DisplayName.Length;
                            row.Tag = item;
                            this.tableModel.TableModel.Rows.Add(row);
                        }
                    }
                }
                catch
                {
                    
                }
            }
            tableModel.EndUpdate();
            tableModel.Refresh();
        }

        void TableModelSelectionChanged(object sender, SelectionEventArgs e)
        {
            // An empty new selection changes nothing.
            if (e.NewSelectedIndicies.Length < 1)
            {
                return;
            }
            int index = e.NewSelectedIndicies[0];
            string path = (tableModel.TableModel.Rows[index].Tag as ShapeFileEntry).TargetPath;
            // The preview shows the fragment's picture when its file exists; otherwise it shows
            // the default image.
            if (path != String.Empty && File.Exists(path))
            {
                picBox.BackgroundImage = Image.FromFile(path);
            }
            else
            {
    			picBox.BackgroundImage = ImageResources2.LoadImage12();
            }
            picBox.BackgroundImageLayout = ImageLayout.Zoom;
        }

        void ListpptpImgChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form hides, so data is reloaded only when it
            // becomes visible.
            if(this.Visible) {
                resetData();
            }
        }

        void BackGrdClick(object sender, EventArgs e)
        {
            // Shows a message from the string table and does nothing else; the next three handlers
            // work the same way.
            MessageDisplay.Show2(StringTable.GetString2(381816));
        }

        void AddFieldButtonClick(object sender, EventArgs e)
        {
            MessageDisplay.Show2(StringTable.GetString2(381778));
        }
        void RemoveFieldButtonClick(object sender, EventArgs e)
        {
            MessageDisplay.Show2(StringTable.GetString2(381854));
        }
        void HelpLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageDisplay.Show2(StringTable.GetString2(381892));
        }
        void editPicButtonClick(object sender, EventArgs e)
        {
            if (tableModel.TableModel.Rows.Count <= 0) {
                return;
            }

            // Uses the first selected row, or row 0 when none is selected.
            int index = tableModel.SelectedIndicies.Length > 0 ? tableModel.SelectedIndicies[0] : 0;
            ShapeFileEntry row = tableModel.TableModel.Rows[index].Tag as ShapeFileEntry;
                    

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = StringTable.GetString("mark.textAnim.choosewordart");
            openFileDialog.Filter = "BMP(*.bmp)|*.bmp|JPG(*.jpg)|*.jpg|PNG(*.png)|*.png|GIF(*.gif)|*.gif";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                picBox.BackgroundImage = Image.FromFile(openFileDialog.FileName);
                    
                // Marking the entry IsSelected only queues the picture. The shape is filled when
                // btnSelectClicked runs, and a cancelled dialog leaves the entry unchanged.
                row.TargetPath = openFileDialog.FileName;
                row.IsSelected = true;

                // The same entry object is assigned back to the row's tag.
                tableModel.TableModel.Rows[index].Tag = row;
            }
        }
        
        void ExportPicButtonClick(object sender, EventArgs e)
        {
            if (tableModel.TableModel.Rows.Count <= 0) {
                return;
            }

            int index = tableModel.SelectedIndicies.Length > 0 ? tableModel.SelectedIndicies[0] : 0;
            ShapeFileEntry row = tableModel.TableModel.Rows[index].Tag as ShapeFileEntry;
                    
            // Export only works for a fragment whose picture file exists. The copy overwrites an
            // existing target file.
            if(row.TargetPath != String.Empty && File.Exists(row.TargetPath)) {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = StringTable.GetString("mark.title.savepicture");
                saveFileDialog.Filter = "BMP(*.bmp)|*.bmp|JPG(*.jpg)|*.jpg|PNG(*.png)|*.png|GIF(*.gif)|*.gif";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(row.TargetPath, saveFileDialog.FileName, true);
                    
                    MessageDisplay.Show2(StringTable.GetString("mark.tip.exportSucceed"));
                }
            }
            else {
                MessageDisplay.Show2(StringTable.GetString("mark.tip.noBackground"), null, StringTable.GetString("mark.title.notice"));
            }
        }

        void TableModelEditingStopped(object sender, CellEditEventArgs e)
        {
        }

        void TableModelRowRemoved(object sender, TableModelEventArgs e)
        {
        }

        void TableModelRowAdded(object sender, TableModelEventArgs e)
        {
        }

        void TxtMainTextTextChanged(object sender, EventArgs e)
        {
            // Updates the character count on every edit, using the same format string as
            // resetData.
            this.labelTextSize.Text = String.Format(StringTable.GetString("mark.text.fontsize"), this.txtMainText.Text.Length);
        }

        /// <summary>
        /// Disposing components also disposes the tooltip created on that container.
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
        /// Builds the layout and wires the handlers. VisibleChanged goes to ListpptpImgChanged, a
        /// double-click on the picture goes to editPicButtonClick, and the table's selection change
        /// goes to TableModelSelectionChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeTextEditorForm));
            this.mainPanel = new DesignPanel();
            this.editPicButton = new PaStyleButton();
            this.spaceUpDown = new NumericUpDown2();
            this.letterrUpDown = new NumericUpDown2();
            this.lineSpacingLabel = new DefaultLabel();
            this.textHeightTextBox = new NumericUpDown2();
            this.warpComboBox = new FlatComboBox();
            this.textWidthTextBox = new NumericUpDown2();
            this.textPanel = new DesignPanel();
            this.txtMainText = new RichTextBox();
            this.picPanel = new DesignPanel();
            this.picBox = new PictureBox();
            this.browseButton = new Button();
            this.exportPicButton = new Button();
            this.removeFiledButton = new Button();
            this.addFieldButton = new Button();
            this.tablePanel = new DesignPanel();
            this.tableModel = new Table();
            this.fragmentTitleLabel = new DefaultLabel();
            this.warpLabel = new DefaultLabel();
            this.letterSpacingLabel = new DefaultLabel();
            this.widthLabel = new DefaultLabel();
            this.labelTextSize = new DefaultLabel();
            this.heightLabel = new DefaultLabel();
            this.pictureLabel = new DefaultLabel();
            this.textLabel = new DefaultLabel();
            this.textTitleLabel = new DefaultLabel();
            this.toolTip = new ToolTip(this.components);
            this.helpLinkLabel = new LinkLabel();
            this.btnSelect = new PaStyleButton();
            this.mainPanel.SuspendLayout();
            this.textPanel.SuspendLayout();
            this.picPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.tablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableModel)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.mainPanel.DrawBottomLine = true;
            this.mainPanel.BorderColor = Color.FromArgb(216, 216, 216);
            this.mainPanel.DrawLeftLine = false;
            this.mainPanel.DrawRightLine = false;
            this.mainPanel.DrawTopLine = false;
            this.mainPanel.ShowBorder = false;
            this.mainPanel.BorderWidth = 2;
            this.mainPanel.Controls.Add(this.editPicButton);
            this.mainPanel.Controls.Add(this.spaceUpDown);
            this.mainPanel.Controls.Add(this.letterrUpDown);
            this.mainPanel.Controls.Add(this.lineSpacingLabel);
            this.mainPanel.Controls.Add(this.textHeightTextBox);
            this.mainPanel.Controls.Add(this.warpComboBox);
            this.mainPanel.Controls.Add(this.textWidthTextBox);
            this.mainPanel.Controls.Add(this.textPanel);
            this.mainPanel.Controls.Add(this.picPanel);
            this.mainPanel.Controls.Add(this.browseButton);
            this.mainPanel.Controls.Add(this.exportPicButton);
            this.mainPanel.Controls.Add(this.removeFiledButton);
            this.mainPanel.Controls.Add(this.addFieldButton);
            this.mainPanel.Controls.Add(this.tablePanel);
            this.mainPanel.Controls.Add(this.fragmentTitleLabel);
            this.mainPanel.Controls.Add(this.warpLabel);
            this.mainPanel.Controls.Add(this.letterSpacingLabel);
            this.mainPanel.Controls.Add(this.widthLabel);
            this.mainPanel.Controls.Add(this.labelTextSize);
            this.mainPanel.Controls.Add(this.heightLabel);
            this.mainPanel.Controls.Add(this.pictureLabel);
            this.mainPanel.Controls.Add(this.textLabel);
            this.mainPanel.Controls.Add(this.textTitleLabel);
            this.mainPanel.VerticalLines = StringTable.GetString2(382060);
            this.mainPanel.HorizontalLines = StringTable.GetString2(382114);
            this.mainPanel.Location = new Point(0, 30);
            this.mainPanel.Name = StringTable.GetString2(342686);
            this.mainPanel.BottomBorderOffset = 0;
            this.mainPanel.RightBorderOffset = 0;
            this.mainPanel.Size = new Size(546, 426);
            this.mainPanel.TabIndex = 31;
            // 
            // editPicButton
            // 
            this.editPicButton.ButtonStyle = PaStyleButton.PaButtonStyle.WhiteBlack;
            this.editPicButton.Location = new Point(34, 394);
            this.editPicButton.Name = StringTable.GetString2(142152);
            this.editPicButton.RoundCorner = false;
            this.editPicButton.Size = new Size(115, 21);
            this.editPicButton.TabIndex = 35;
            this.editPicButton.Text = StringTable.GetString2(191688);
            this.editPicButton.Click += new EventHandler(this.editPicButtonClick);
            // 
            // spaceUpDown
            // 
            this.spaceUpDown.BoundControl = null;
            this.spaceUpDown.SetTagValue(null);
            this.spaceUpDown.LayoutType = NumericUpDown2.LayoutKind.UpDown;
            this.spaceUpDown.DecimalPlaces = 1;
            this.spaceUpDown.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.spaceUpDown.ShowUnit = true;
            this.spaceUpDown.SetHideSelection(true);
            this.spaceUpDown.ImeMode = ImeMode.Disable;
            this.spaceUpDown.StepSize = 0.5F;
            this.spaceUpDown.ValueType = NumericTextBox.InputType.Decimal;
            this.spaceUpDown.Location = new Point(397, 102);
            this.spaceUpDown.Margin = new Padding(1);
            this.spaceUpDown.MaximumValue = 1584D;
            this.spaceUpDown.SetMaxLength(32767);
            this.spaceUpDown.MinimumValue = 0D;
            this.spaceUpDown.MinimumSize = new Size(0, 18);
            this.spaceUpDown.MixedState = false;
            this.spaceUpDown.SetMultiline(true);
            this.spaceUpDown.Name = StringTable.GetString2(382192);
            this.spaceUpDown.Size = new Size(128, 23);
            this.spaceUpDown.UnitSuffix = StringTable.GetString2(207266);
            this.spaceUpDown.TabIndex = 38;
            this.spaceUpDown.Text = StringTable.GetString2(125298);
            this.spaceUpDown.SetTextAlign(HorizontalAlignment.Left);
            this.spaceUpDown.TextColor = SystemColors.WindowText;
            // 
            // letterrUpDown
            // 
            this.letterrUpDown.BoundControl = null;
            this.letterrUpDown.SetTagValue(null);
            this.letterrUpDown.LayoutType = NumericUpDown2.LayoutKind.UpDown;
            this.letterrUpDown.DecimalPlaces = 1;
            this.letterrUpDown.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.letterrUpDown.ShowUnit = true;
            this.letterrUpDown.SetHideSelection(true);
            this.letterrUpDown.ImeMode = ImeMode.Disable;
            this.letterrUpDown.StepSize = 0.5F;
            this.letterrUpDown.ValueType = NumericTextBox.InputType.Decimal;
            this.letterrUpDown.Location = new Point(397, 73);
            this.letterrUpDown.Margin = new Padding(1);
            this.letterrUpDown.MaximumValue = 1000D;
            this.letterrUpDown.SetMaxLength(32767);
            this.letterrUpDown.MinimumValue = 0D;
            this.letterrUpDown.MinimumSize = new Size(0, 18);
            this.letterrUpDown.MixedState = false;
            this.letterrUpDown.SetMultiline(true);
            this.letterrUpDown.Name = StringTable.GetString2(382226);
            this.letterrUpDown.Size = new Size(128, 23);
            this.letterrUpDown.UnitSuffix = StringTable.GetString2(207266);
            this.letterrUpDown.TabIndex = 38;
            this.letterrUpDown.Text = StringTable.GetString2(125298);
            this.letterrUpDown.SetTextAlign(HorizontalAlignment.Left);
            this.letterrUpDown.TextColor = SystemColors.WindowText;
            // 
            // lineSpacingLabel
            // 
            this.lineSpacingLabel.BackColor = Color.Transparent;
            this.lineSpacingLabel.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lineSpacingLabel.ForeColor = Color.FromArgb(66, 66, 66);
            this.lineSpacingLabel.Location = new Point(331, 104);
            this.lineSpacingLabel.Name = StringTable.GetString2(145290);
            this.lineSpacingLabel.Size = new Size(59, 17);
            this.lineSpacingLabel.TabIndex = 36;
            this.lineSpacingLabel.Text = StringTable.GetString2(382262);
            this.lineSpacingLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textHeightTextBox
            // 
            this.textHeightTextBox.BoundControl = null;
            this.textHeightTextBox.SetTagValue(null);
            this.textHeightTextBox.LayoutType = NumericUpDown2.LayoutKind.UpDown;
            this.textHeightTextBox.DecimalPlaces = 2;
            this.textHeightTextBox.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textHeightTextBox.ShowUnit = true;
            this.textHeightTextBox.SetHideSelection(true);
            this.textHeightTextBox.ImeMode = ImeMode.Disable;
            this.textHeightTextBox.StepSize = 0.5F;
            this.textHeightTextBox.ValueType = NumericTextBox.InputType.Decimal;
            this.textHeightTextBox.Location = new Point(397, 162);
            this.textHeightTextBox.Margin = new Padding(1);
            this.textHeightTextBox.MaximumValue = 2147483647D;
            this.textHeightTextBox.SetMaxLength(32767);
            this.textHeightTextBox.MinimumValue = 0D;
            this.textHeightTextBox.MinimumSize = new Size(0, 18);
            this.textHeightTextBox.MixedState = false;
            this.textHeightTextBox.SetMultiline(true);
            this.textHeightTextBox.Name = StringTable.GetString2(382276);
            this.textHeightTextBox.Size = new Size(128, 23);
            this.textHeightTextBox.UnitSuffix = StringTable.GetString2(130366);
            this.textHeightTextBox.TabIndex = 38;
            this.textHeightTextBox.Text = StringTable.GetString2(142330);
            this.textHeightTextBox.SetTextAlign(HorizontalAlignment.Left);
            this.textHeightTextBox.TextColor = SystemColors.WindowText;
            // 
            // warpComboBox
            // 
            this.warpComboBox.BackColor = Color.White;
            this.warpComboBox.SetTag(null);
            this.warpComboBox.HoverBorderColor = Color.Red;
            this.warpComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.warpComboBox.DropDownHeight = 150;
            this.warpComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.warpComboBox.FlatStyle = FlatStyle.Flat;
            this.warpComboBox.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.warpComboBox.ForeColor = Color.Black;
            this.warpComboBox.FormattingEnabled = true;
            this.warpComboBox.SetArrowColor(Color.Black);
            this.warpComboBox.IntegralHeight = false;
            this.warpComboBox.SetItemHeight(15);
            this.warpComboBox.Location = new Point(397, 192);
            this.warpComboBox.MaxDropDownItems = 12;
            this.warpComboBox.Name = StringTable.GetString2(382306);
            this.warpComboBox.SetHighlightColor(Color.FromArgb(234, 234, 234));
            this.warpComboBox.Size = new Size(128, 21);
            this.warpComboBox.TabIndex = 39;
            // 
            // textWidthTextBox
            // 
            this.textWidthTextBox.BoundControl = null;
            this.textWidthTextBox.SetTagValue(null);
            this.textWidthTextBox.LayoutType = NumericUpDown2.LayoutKind.UpDown;
            this.textWidthTextBox.DecimalPlaces = 2;
            this.textWidthTextBox.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textWidthTextBox.ShowUnit = true;
            this.textWidthTextBox.SetHideSelection(true);
            this.textWidthTextBox.ImeMode = ImeMode.Disable;
            this.textWidthTextBox.StepSize = 0.5F;
            this.textWidthTextBox.ValueType = NumericTextBox.InputType.Decimal;
            this.textWidthTextBox.Location = new Point(397, 132);
            this.textWidthTextBox.Margin = new Padding(1);
            this.textWidthTextBox.MaximumValue = 2147483647D;
            this.textWidthTextBox.SetMaxLength(32767);
            this.textWidthTextBox.MinimumValue = 0D;
            this.textWidthTextBox.MinimumSize = new Size(0, 18);
            this.textWidthTextBox.MixedState = false;
            this.textWidthTextBox.SetMultiline(true);
            this.textWidthTextBox.Name = StringTable.GetString2(382344);
            this.textWidthTextBox.Size = new Size(128, 23);
            this.textWidthTextBox.UnitSuffix = StringTable.GetString2(130366);
            this.textWidthTextBox.TabIndex = 38;
            this.textWidthTextBox.Text = StringTable.GetString2(142330);
            this.textWidthTextBox.SetTextAlign(HorizontalAlignment.Left);
            this.textWidthTextBox.TextColor = SystemColors.WindowText;
            // 
            // textPanel
            // 
            this.textPanel.BackgroundImage = BitmapResources.LoadBitmap053();
            this.textPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.textPanel.DrawBottomLine = true;
            this.textPanel.BorderColor = Color.FromArgb(216, 216, 216);
            this.textPanel.DrawLeftLine = true;
            this.textPanel.DrawRightLine = true;
            this.textPanel.DrawTopLine = true;
            this.textPanel.ShowBorder = true;
            this.textPanel.BorderWidth = 1;
            this.textPanel.Controls.Add(this.txtMainText);
            this.textPanel.Location = new Point(34, 72);
            this.textPanel.Name = StringTable.GetString2(160232);
            this.textPanel.BottomBorderOffset = 0;
            this.textPanel.RightBorderOffset = 0;
            this.textPanel.Padding = new Padding(1);
            this.textPanel.Size = new Size(280, 140);
            this.textPanel.TabIndex = 33;
            // 
            // txtMainText
            // 
            this.txtMainText.BorderStyle = BorderStyle.None;
            this.txtMainText.Dock = DockStyle.Fill;
            this.txtMainText.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtMainText.Location = new Point(1, 1);
            this.txtMainText.Margin = new Padding(0);
            this.txtMainText.Name = StringTable.GetString2(382372);
            this.txtMainText.Size = new Size(278, 138);
            this.txtMainText.TabIndex = 30;
            this.txtMainText.Text = "";
            this.txtMainText.TextChanged += new EventHandler(this.TxtMainTextTextChanged);
            // 
            // picPanel
            // 
            this.picPanel.BackgroundImage = BitmapResources.LoadBitmap082();
            this.picPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.picPanel.DrawBottomLine = true;
            this.picPanel.BorderColor = Color.FromArgb(216, 216, 216);
            this.picPanel.DrawLeftLine = true;
            this.picPanel.DrawRightLine = true;
            this.picPanel.DrawTopLine = true;
            this.picPanel.ShowBorder = true;
            this.picPanel.BorderWidth = 2;
            this.picPanel.Controls.Add(this.picBox);
            this.picPanel.Location = new Point(34, 285);
            this.picPanel.Margin = new Padding(0);
            this.picPanel.Name = StringTable.GetString2(146706);
            this.picPanel.BottomBorderOffset = 0;
            this.picPanel.RightBorderOffset = 0;
            this.picPanel.Padding = new Padding(1);
            this.picPanel.Size = new Size(115, 100);
            this.picPanel.TabIndex = 33;
            // 
            // picBox
            // 
            this.picBox.BackgroundImage = ImageResources2.LoadImage12();
            this.picBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.picBox.Dock = DockStyle.Fill;
            this.picBox.Location = new Point(1, 1);
            this.picBox.Name = StringTable.GetString2(382398);
            this.picBox.Size = new Size(113, 98);
            this.picBox.TabIndex = 45;
            this.picBox.TabStop = false;
            this.picBox.DoubleClick += new EventHandler(this.editPicButtonClick);
            // 
            // browseButton
            // 
            this.browseButton.BackColor = Color.White;
            this.browseButton.BackgroundImage = ImageResources2.Image07();
            this.browseButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.browseButton.Cursor = Cursors.Hand;
            this.browseButton.FlatAppearance.BorderColor = Color.FromArgb(210, 210, 210);
            this.browseButton.FlatStyle = FlatStyle.Flat;
            this.browseButton.Location = new Point(507, 285);
            this.browseButton.Margin = new Padding(0);
            this.browseButton.Name = StringTable.GetString2(382436);
            this.browseButton.Size = new Size(18, 18);
            this.browseButton.TabIndex = 42;
            this.browseButton.UseVisualStyleBackColor = false;
            this.browseButton.Click += new EventHandler(this.BackGrdClick);
            // 
            // exportPicButton
            // 
            this.exportPicButton.BackColor = Color.White;
            this.exportPicButton.BackgroundImage = ImageResources2.Image09();
            this.exportPicButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.exportPicButton.Cursor = Cursors.Hand;
            this.exportPicButton.FlatAppearance.BorderColor = Color.FromArgb(210, 210, 210);
            this.exportPicButton.FlatStyle = FlatStyle.Flat;
            this.exportPicButton.Location = new Point(507, 348);
            this.exportPicButton.Margin = new Padding(0);
            this.exportPicButton.Name = StringTable.GetString2(382472);
            this.exportPicButton.Size = new Size(18, 18);
            this.exportPicButton.TabIndex = 43;
            this.exportPicButton.UseVisualStyleBackColor = false;
            this.exportPicButton.Click += new EventHandler(this.ExportPicButtonClick);
            // 
            // removeFiledButton
            // 
            this.removeFiledButton.BackColor = Color.White;
            this.removeFiledButton.BackgroundImage = ImageResources2.Image10();
            this.removeFiledButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.removeFiledButton.Cursor = Cursors.Hand;
            this.removeFiledButton.FlatAppearance.BorderColor = Color.FromArgb(210, 210, 210);
            this.removeFiledButton.FlatStyle = FlatStyle.Flat;
            this.removeFiledButton.Location = new Point(507, 327);
            this.removeFiledButton.Margin = new Padding(0);
            this.removeFiledButton.Name = StringTable.GetString2(382504);
            this.removeFiledButton.Size = new Size(18, 18);
            this.removeFiledButton.TabIndex = 43;
            this.removeFiledButton.UseVisualStyleBackColor = false;
            this.removeFiledButton.Click += new EventHandler(this.RemoveFieldButtonClick);
            // 
            // addFieldButton
            // 
            this.addFieldButton.BackColor = Color.White;
            this.addFieldButton.BackgroundImage = ImageResources2.Image08();
            this.addFieldButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.addFieldButton.Cursor = Cursors.Hand;
            this.addFieldButton.FlatAppearance.BorderColor = Color.FromArgb(210, 210, 210);
            this.addFieldButton.FlatStyle = FlatStyle.Flat;
            this.addFieldButton.Location = new Point(507, 306);
            this.addFieldButton.Margin = new Padding(0);
            this.addFieldButton.Name = StringTable.GetString2(382540);
            this.addFieldButton.Size = new Size(18, 18);
            this.addFieldButton.TabIndex = 44;
            this.addFieldButton.UseVisualStyleBackColor = false;
            this.addFieldButton.Click += new EventHandler(this.AddFieldButtonClick);
            // 
            // tablePanel
            // 
            this.tablePanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.tablePanel.DrawBottomLine = true;
            this.tablePanel.BorderColor = Color.FromArgb(216, 216, 216);
            this.tablePanel.DrawLeftLine = true;
            this.tablePanel.DrawRightLine = true;
            this.tablePanel.DrawTopLine = true;
            this.tablePanel.ShowBorder = true;
            this.tablePanel.BorderWidth = 2;
            this.tablePanel.Controls.Add(this.tableModel);
            this.tablePanel.Location = new Point(158, 285);
            this.tablePanel.Name = StringTable.GetString2(133030);
            this.tablePanel.BottomBorderOffset = 0;
            this.tablePanel.RightBorderOffset = 0;
            this.tablePanel.Padding = new Padding(1);
            this.tablePanel.Size = new Size(346, 130);
            this.tablePanel.TabIndex = 29;
            // 
            // tableModel
            // 
            this.tableModel.BorderStyle = BorderStyle.None;
            this.tableModel.Dock = DockStyle.Fill;
            this.tableModel.Font = new Font(StringTable.GetString2(65752), 9.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tableModel.ForeColor = Color.Black;
            this.tableModel.FullRowSelect = true;
            this.tableModel.GridLines = GridLines.Rows;
            this.tableModel.HeaderFont = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tableModel.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.tableModel.Location = new Point(1, 1);
            this.tableModel.Name = StringTable.GetString2(382576);
            this.tableModel.NoItemsText = StringTable.GetString2(380974);
            this.tableModel.ShowHScroll = false;
            this.tableModel.Size = new Size(344, 128);
            this.tableModel.SupportKeyFocus = false;
            this.tableModel.TabIndex = 44;
            this.tableModel.Text = StringTable.GetString2(183578);
            this.tableModel.UnfocusedSelectionForeColor = Color.FromArgb(66, 66, 66);
            this.tableModel.EditingStopped += new CellEditEventHandler(this.TableModelEditingStopped);
            this.tableModel.RowAdded += new TableModelEventHandler(this.TableModelRowAdded);
            this.tableModel.RowRemoved += new TableModelEventHandler(this.TableModelRowRemoved);
            this.tableModel.SelectionChanged += new SelectionEventHandler(this.TableModelSelectionChanged);
            // 
            // fragmentTitleLabel
            // 
            this.fragmentTitleLabel.BackColor = Color.Transparent;
            this.fragmentTitleLabel.FlatStyle = FlatStyle.Flat;
            this.fragmentTitleLabel.Font = new Font(StringTable.GetString2(65752), 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.fragmentTitleLabel.ForeColor = Color.FromArgb(18, 18, 18);
            this.fragmentTitleLabel.Location = new Point(22, 227);
            this.fragmentTitleLabel.Margin = new Padding(0);
            this.fragmentTitleLabel.Name = StringTable.GetString2(145188);
            this.fragmentTitleLabel.Size = new Size(65, 20);
            this.fragmentTitleLabel.TabIndex = 30;
            this.fragmentTitleLabel.Text = StringTable.GetString2(382610);
            // 
            // warpLabel
            // 
            this.warpLabel.BackColor = Color.Transparent;
            this.warpLabel.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.warpLabel.ForeColor = Color.FromArgb(66, 66, 66);
            this.warpLabel.Location = new Point(331, 194);
            this.warpLabel.Name = StringTable.GetString2(144130);
            this.warpLabel.Size = new Size(59, 17);
            this.warpLabel.TabIndex = 36;
            this.warpLabel.Text = StringTable.GetString2(382622);
            this.warpLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // letterSpacingLabel
            // 
            this.letterSpacingLabel.BackColor = Color.Transparent;
            this.letterSpacingLabel.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.letterSpacingLabel.ForeColor = Color.FromArgb(66, 66, 66);
            this.letterSpacingLabel.Location = new Point(331, 75);
            this.letterSpacingLabel.Name = StringTable.GetString2(144640);
            this.letterSpacingLabel.Size = new Size(59, 17);
            this.letterSpacingLabel.TabIndex = 36;
            this.letterSpacingLabel.Text = StringTable.GetString2(382636);
            this.letterSpacingLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // widthLabel
            // 
            this.widthLabel.BackColor = Color.Transparent;
            this.widthLabel.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.widthLabel.ForeColor = Color.FromArgb(66, 66, 66);
            this.widthLabel.Location = new Point(331, 134);
            this.widthLabel.Name = StringTable.GetString2(142686);
            this.widthLabel.Size = new Size(59, 17);
            this.widthLabel.TabIndex = 36;
            this.widthLabel.Text = StringTable.GetString2(382650);
            this.widthLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelTextSize
            // 
            this.labelTextSize.BackColor = Color.Transparent;
            this.labelTextSize.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelTextSize.Location = new Point(98, 46);
            this.labelTextSize.Name = StringTable.GetString2(382664);
            this.labelTextSize.Size = new Size(61, 18);
            this.labelTextSize.TabIndex = 36;
            this.labelTextSize.Text = StringTable.GetString2(382700);
            this.labelTextSize.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // heightLabel
            // 
            this.heightLabel.BackColor = Color.Transparent;
            this.heightLabel.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.heightLabel.ForeColor = Color.FromArgb(66, 66, 66);
            this.heightLabel.Location = new Point(331, 164);
            this.heightLabel.Name = StringTable.GetString2(142652);
            this.heightLabel.Size = new Size(59, 17);
            this.heightLabel.TabIndex = 36;
            this.heightLabel.Text = StringTable.GetString2(382714);
            this.heightLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureLabel
            // 
            this.pictureLabel.BackColor = Color.Transparent;
            this.pictureLabel.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.pictureLabel.Location = new Point(33, 257);
            this.pictureLabel.Name = StringTable.GetString2(132726);
            this.pictureLabel.Size = new Size(59, 17);
            this.pictureLabel.TabIndex = 36;
            this.pictureLabel.Text = StringTable.GetString2(382728);
            this.pictureLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textLabel
            // 
            this.textLabel.BackColor = Color.Transparent;
            this.textLabel.Font = new Font(StringTable.GetString2(65752), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textLabel.Location = new Point(33, 46);
            this.textLabel.Name = StringTable.GetString2(174424);
            this.textLabel.Size = new Size(59, 17);
            this.textLabel.TabIndex = 36;
            this.textLabel.Text = StringTable.GetString2(195696);
            this.textLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textTitleLabel
            // 
            this.textTitleLabel.BackColor = Color.Transparent;
            this.textTitleLabel.FlatStyle = FlatStyle.Flat;
            this.textTitleLabel.Font = new Font(StringTable.GetString2(65752), 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textTitleLabel.ForeColor = Color.FromArgb(18, 18, 18);
            this.textTitleLabel.Location = new Point(22, 16);
            this.textTitleLabel.Margin = new Padding(0);
            this.textTitleLabel.Name = StringTable.GetString2(142720);
            this.textTitleLabel.Size = new Size(65, 21);
            this.textTitleLabel.TabIndex = 30;
            this.textTitleLabel.Text = StringTable.GetString2(382742);
            // 
            // helpLinkLabel
            // 
            this.helpLinkLabel.AutoSize = true;
            this.helpLinkLabel.LinkColor = Color.Red;
            this.helpLinkLabel.Location = new Point(23, 479);
            this.helpLinkLabel.Name = StringTable.GetString2(382754);
            this.helpLinkLabel.Size = new Size(77, 12);
            this.helpLinkLabel.TabIndex = 34;
            this.helpLinkLabel.TabStop = true;
            this.helpLinkLabel.Text = StringTable.GetString2(382786);
            this.helpLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HelpLinkLabelLinkClicked);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new Point(435, 462);
            this.btnSelect.Name = StringTable.GetString2(142986);
            this.btnSelect.Size = new Size(83, 29);
            this.btnSelect.TabIndex = 35;
            this.btnSelect.Text = StringTable.GetString2(183460);
            this.btnSelect.Click += new EventHandler(this.btnSelectClicked);
            // 
            // ShapeTextEditorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = ((Image)(resources.GetObject(StringTable.GetString2(182708))));
            this.ClientSize = new Size(546, 510);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.helpLinkLabel);
            this.Controls.Add(this.mainPanel);
            this.Location = new Point(0, 0);
            this.Name = StringTable.GetString2(382802);
            this.ShowRefreshButton = true;
            this.Text = StringTable.GetString2(382838);
            this.VisibleChanged += new EventHandler(this.ListpptpImgChanged);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.Controls.SetChildIndex(this.helpLinkLabel, 0);
            this.Controls.SetChildIndex(this.btnSelect, 0);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.textPanel.ResumeLayout(false);
            this.picPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.tablePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableModel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
