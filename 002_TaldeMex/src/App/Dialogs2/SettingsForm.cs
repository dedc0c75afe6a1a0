/*
 * Shows a dialog that edits one animation entry's title, group, delete-motion flag and motion
 * path. The constructor fills the controls from the entry, adds one path-table row per editor
 * element and hands the editor to the curve preview. The Load handler then lists the groups and
 * preselects the entry's group. Update turns the table rows back into a path string, writes
 * everything through the AnimationConfig singleton, copies the same values onto the PageEntry and
 * closes the form. The second cell's Tag carries each row's command from loading to saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Animation.Shared;
using App.Common;
using App.Controls;
using App.Controls2;
using App.Layout;
using Controls;
using Controls2;
using CurveDrawing;
using ImageResources;
using ItemModels;
using Labels;
using ShapeNameTranslation;
using MotionPathEditing;
using PocketTable.Models;
using PowerPointAnimation;
using SyvoMex;
using RecordModels;
using Sketching;
using TextItems;
using PathCommand = MotionPathEditing.MotionPathEditor.PathCommand;

namespace App.Dialogs2
{
    internal class SettingsForm : TitleBarForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SettingsForm(MotionPathEditor editor, PageEntry pageEntry)
        {
            // Must run first: every control used below, and the table width that LoadPathTable
            // reads, exist only after it.
            InitializeComponent();
            pathEditor = editor;
            entry = pageEntry;
            nameTextBox.Text = entry.Title;
            sourceTextBox.Text = entry.Source;
            // The checkbox shows the inverse of IsDeleteMotion, so checked means enabled.
            // UpdateButton_Click inverts it back the same way.
            triggerCheckBox.Checked = !entry.IsDeleteMotion;
            LoadPathTable(pathEditor);
            curvePreview.LoadPath(editor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            string pathText = "";
            // Rows are read in table order, so the path string keeps the order in which
            // LoadPathTable added the elements.
            foreach (Row row in pathTable.TableModel.Rows)
            {
                // Rows whose second cell has no Tag are skipped. LoadPathTable sets that Tag only
                // for MoveTo, LineTo, CurveTo, End and Close rows.
                if (row.Cells.Count >= 2 && row.Cells[1].Tag != null)
                {
                    PathCommand command = (PathCommand)row.Cells[1].Tag;
                    // Each command becomes a single marker character, followed by the second
                    // cell's point text for every command except End and Close. A MoveTo row
                    // holding 1.5#2# adds its marker and then 1.5#2#; an End row adds only its
                    // marker.
                    if (command == PathCommand.Close) pathText += "\u0002";
                    else if (command == PathCommand.End) pathText += "\u0003";
                    else if (command == PathCommand.MoveTo) pathText += "\u0001";
                    else if (command == PathCommand.LineTo) pathText += "\u0004";
                    else if (command == PathCommand.Curve) pathText += "\u0005";
                    if (command != PathCommand.End && command != PathCommand.Close)
                        pathText += row.Cells[1].Text;
                }
            }

            string category = (groupComboBox.SelectedItem as TextItem).StrValue;
            // The stored config is updated first, keyed by entry.Id, and receives the inverted
            // checkbox state as the delete-motion flag.
            AnimationConfig.GetInstance().UpdateEntry(
                entry.Id, nameTextBox.Text,
                 category,
                pathText, !triggerCheckBox.Checked);

            // The PageEntry passed to the constructor is changed in place, so the caller sees the
            // new values without reloading.
            entry.Title = nameTextBox.Text;
            entry.Category = category;
            entry.Source = pathText;
            entry.IsDeleteMotion = !triggerCheckBox.Checked;
            // The dialog reports OK and releases the form before focus goes to the current
            // animation's application.
            DialogResult = DialogResult.OK;
            Dispose();
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPathTable(MotionPathEditor editor)
        {
            // Column widths are fractions of the table width. At the designer width of 374, the
            // image column is 123 and the editable text column is Convert.ToInt32(246.84 - 18) =
            // 229.
            ImageColumn imageColumn = new ImageColumn("", Convert.ToInt32(0.33 * pathTable.Width));
            imageColumn.DrawText = true;
            TextColumn textColumn = new TextColumn("表情", Convert.ToInt32(0.66 * pathTable.Width - 18));
            textColumn.Editable = true;
            pathTable.ColumnModel = new ColumnModel(new Column[] { imageColumn, textColumn });
            pathTable.TableModel = new TableModel(new Row[0]);
            pathTable.TableModel.RowHeight = 20;
            // Rows are added between BeginUpdate and EndUpdate so the table redraws once.
            pathTable.BeginUpdate();
            pathTable.TableModel.Rows.Clear();
            pathTable.Tag = editor;
            List<StrokeRecorder> elements = editor.GetElements();

            foreach (StrokeRecorder element in elements)
            {
                string[] strs = new string[] { "大笑", "微笑", "愤怒", "悲伤", "哭泣" };

                string text = "";

                // A None element keeps an empty label; any other element gets a translated label
                // picked from strs by the style's numeric value.
                if (element.Style != PathCommand.None)
                {
                    text = Translator.GetInstance().LookupTranslation("idle_", strs[(int)element.Style], true);
                }
                
                Cell cell1 = new Cell(text, ImageResources2.GetBitmap082());
                cell1.ImageSizeMode = ImageSizeMode.ScaledToFit;
                Cell cell2 = new Cell();

                // End and Close rows get a disabled text cell with their command as Tag and no point text.
                if (element.Style == PathCommand.End || element.Style == PathCommand.Close)
                {
                    cell2.Enabled = false;
                    cell2.Tag = element.Style;
                    cell1.Image = ImageResources2.LoadBitmap033();
                }
                else
                {
                    // Only MoveTo, LineTo and Curve change the icon here; any other style keeps
                    // the bitmap given when cell1 was created.
                    switch (element.Style)
                    {
                        case PathCommand.MoveTo: cell1.Image = ImageResources2.LoadBitmap033(); break;
                        case PathCommand.LineTo: cell1.Image = ImageResources2.LoadBitmap045(); break;
                        case PathCommand.Curve: cell1.Image = ImageResources2.LoadBitmap023(); break;
                    }

                    // Points become X#Y# pairs with a trailing separator, formatted in the current
                    // culture. The points (0,0) and (10,5.5) give 0#0#10#5.5#, and an element with
                    // no points gives empty text.
                    string points = "";
                    foreach (PointF point in element.Points.ToArray())
                    {
                        points += point.X + "#" + point.Y + "#";
                    }

                    cell2.Text = points;
                    cell2.Tag = element.Style;
                }

                Row row = new Row(new Cell[] { cell1, cell2 });
                row.Tag = element.Style;
                pathTable.TableModel.Rows.Add(row);
            }

            pathTable.EndUpdate();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            groupComboBox.Items.Clear();
            AnimationConfig config = AnimationConfig.GetInstance();
            int count = config.GetGroupCount();
            int selectedIndex = 0;
            // Groups are added in config order. The last group whose key equals entry.Category is
            // preselected, and index 0 is used when none matches.
            for (int i = 0; i < count; i++)
            {
                RecordItem record = config.GetGroupAt(i);
                if (record.Key == entry.Category) selectedIndex = i;
                groupComboBox.Items.Add(new TextItem(record.Key, record.Value));
            }

            // The combo displays each TextItem's Text, while UpdateButton_Click reads StrValue
            // from the selected item itself.
            groupComboBox.ValueMember = "StrValue";
            groupComboBox.DisplayMember = "Text";
            groupComboBox.SelectedIndex = selectedIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CurvePreview_DoubleClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal and only when it
            // exists; the base form then disposes its own controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and styles each control and wires the Click, DoubleClick and Load
        /// handlers. BeginInit and SuspendLayout hold back initialization and layout until the
        /// matching EndInit and ResumeLayout calls at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            curvePreview = new CurvePreviewBox();
            triggerCheckBox = new AnimCheckBox();
            updateButton = new RoundedButton();
            idLabel = new DefaultLabel();
            tagLabel = new DefaultLabel();
            groupLabel = new DefaultLabel();
            nameTextBox = new NumericUpDown2();
            groupComboBox = new FlatComboBox();
            sourceTextBox = new RichTextBox();
            contentPanel = new DesignPanel();
            pathTable = new Table();
            editHintLabel = new DefaultLabel();
            openFileDialog = new OpenFileDialog();
            ((ISupportInitialize)curvePreview).BeginInit(); contentPanel.SuspendLayout(); ((ISupportInitialize)pathTable).BeginInit(); SuspendLayout();
            curvePreview.BackColor = Color.White;
            curvePreview.ShowBorder = true;
            curvePreview.BorderColor = Color.Black;
            curvePreview.LeftPadding = 1;
            curvePreview.Location = new Point(386, 10);
            curvePreview.Name = "OwZtyYURPy2";
            curvePreview.CanvasColor = Color.White;
            curvePreview.ShowPoints = true;
            curvePreview.Size = new Size(170, 106);
            curvePreview.TabIndex = 0;
            curvePreview.TabStop = false;
            curvePreview.BottomPadding = 1;
            curvePreview.DoubleClick += new EventHandler(CurvePreview_DoubleClick);
            triggerCheckBox.AutoSize = true;
            triggerCheckBox.BackColor = Color.Transparent;
            triggerCheckBox.Font = new Font("微软雅黑", 9F);
            triggerCheckBox.Location = new Point(389, 150);
            triggerCheckBox.Name = "kAktyS7XKep";
            triggerCheckBox.Size = new Size(99, 21);
            triggerCheckBox.TabIndex = 1;
            triggerCheckBox.Text = "@实时触发";
            triggerCheckBox.UseVisualStyleBackColor = true;
            updateButton.FillColor = Color.FromArgb(255, 58, 24);
            updateButton.ForeColor = Color.White;
            updateButton.Location = new Point(506, 218);
            updateButton.Name = "CAHBoaNWIUxrEnqOoird";
            updateButton.Size = new Size(72, 26);
            updateButton.TabIndex = 19;
            updateButton.Text = "@更新";
            updateButton.TextColor = Color.White;
            updateButton.Click += new EventHandler(UpdateButton_Click);
            idLabel.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            idLabel.Location = new Point(6, 7);
            idLabel.Name = "bQxRZzy0RCHlZscfI6BX";
            idLabel.Size = new Size(60, 17);
            idLabel.TabIndex = 39;
            idLabel.Text = "id名称：";
            tagLabel.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            tagLabel.Location = new Point(6, 30);
            tagLabel.Name = "Y05RTFDUFi";
            tagLabel.Size = new Size(56, 17);
            tagLabel.TabIndex = 39;
            tagLabel.Text = "@标签：";
            groupLabel.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            groupLabel.Location = new Point(191, 10);
            groupLabel.Name = "kQcReF4WwvICJ5OdbXaX";
            groupLabel.Size = new Size(60, 17);
            groupLabel.TabIndex = 39;
            groupLabel.Text = "@表情包：";
            nameTextBox.BoundControl = null;
            nameTextBox.LayoutType = NumericUpDown2.LayoutKind.Normal;
            nameTextBox.DecimalPlaces = 2;
            nameTextBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            nameTextBox.ShowUnit = false;
            nameTextBox.SetHideSelection(true);
            nameTextBox.StepSize = 0.01F;
            nameTextBox.ValueType = NumericTextBox.InputType.String;
            nameTextBox.Location = new Point(57, 6);
            nameTextBox.Margin = new Padding(1);
            nameTextBox.MaximumValue = 2147483647D;
            nameTextBox.SetMaxLength(32767);
            nameTextBox.MinimumValue = 0D;
            nameTextBox.MinimumSize = new Size(0, 18);
            nameTextBox.MixedState = false;
            nameTextBox.SetMultiline(true);
            nameTextBox.Name = "Oc7RZkGwrkiDn5VCV8I5";
            nameTextBox.Size = new Size(128, 23);
            nameTextBox.UnitSuffix = "";
            nameTextBox.TabIndex = 40;
            nameTextBox.Text = "A-ZISSMDQ30";
            nameTextBox.SetTextAlign(HorizontalAlignment.Left);
            groupComboBox.BackColor = Color.White;
            groupComboBox.SetHighlightColor(Color.Red);
            groupComboBox.BorderColor = Color.LightGray;
            groupComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            groupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            groupComboBox.FlatStyle = FlatStyle.Popup;
            groupComboBox.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            groupComboBox.ForeColor = Color.Black;
            groupComboBox.FormattingEnabled = true;
            groupComboBox.SetArrowColor(Color.Black);
            groupComboBox.SetItemHeight(15);
            groupComboBox.Location = new Point(244, 8);
            groupComboBox.MaxDropDownItems = 100;
            groupComboBox.Name = "aDrRZioK7mMZVzsneB0a";
            groupComboBox.Size = new Size(122, 21);
            groupComboBox.TabIndex = 41;
            sourceTextBox.BorderStyle = BorderStyle.None;
            sourceTextBox.Location = new Point(57, 32);
            sourceTextBox.Name = "wx6Rhy0CUrWC6rZyo52q";
            sourceTextBox.ReadOnly = true;
            sourceTextBox.Size = new Size(312, 29);
            sourceTextBox.TabIndex = 42;
            sourceTextBox.Text = "";
            contentPanel.BackColor = Color.White;
            contentPanel.BackgroundImageLayout = ImageLayout.Stretch;
            contentPanel.BorderColor = Color.FromArgb(216, 216, 216);
            contentPanel.ShowBorder = true;
            contentPanel.BorderWidth = 2;
            contentPanel.Controls.Add(curvePreview);
            contentPanel.Controls.Add(groupComboBox);
            contentPanel.Controls.Add(nameTextBox);
            contentPanel.Controls.Add(pathTable);
            contentPanel.Controls.Add(sourceTextBox);
            contentPanel.Controls.Add(triggerCheckBox);
            contentPanel.Controls.Add(editHintLabel);
            contentPanel.Controls.Add(idLabel);
            contentPanel.Controls.Add(tagLabel);
            contentPanel.Controls.Add(groupLabel);
            contentPanel.Location = new Point(3, 39);
            contentPanel.Name = "IYURzjq8ql2XRS";
            contentPanel.Size = new Size(573, 177);
            contentPanel.TabIndex = 43;
            pathTable.ForeColor = Color.FromArgb(64, 64, 64);
            pathTable.FullRowSelect = true;
            pathTable.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            pathTable.Location = new Point(8, 65);
            pathTable.Name = "GkMRhmQ42Ji";
            pathTable.ShowHScroll = false;
            pathTable.Size = new Size(374, 108);
            pathTable.SupportKeyFocus = false;
            pathTable.TabIndex = 43;
            pathTable.Text = "table1";
            editHintLabel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            editHintLabel.Location = new Point(420, 123);
            editHintLabel.Name = "E7dRZwNk1UZ";
            editHintLabel.Size = new Size(116, 17);
            editHintLabel.TabIndex = 39;
            editHintLabel.Text = "@创建后编辑";
            openFileDialog.FileName = "tIXRbrzMPctX7gDacYNj";
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CornerRadius = 12;
            ClientSize = new Size(581, 246);
            Controls.Add(contentPanel);
            Controls.Add(updateButton);
            Location = new Point(0, 0);
            Name = "qfARHYj5XtNGtQLCrm5";
            Padding = new Padding(0);
            ShowRefreshButton = true;
            Text = "idle动画列表 - {0}";
            Load += new EventHandler(SettingsForm_Load);
            Controls.SetChildIndex(updateButton, 0); Controls.SetChildIndex(contentPanel, 0);
            ((ISupportInitialize)curvePreview).EndInit(); contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout(); ((ISupportInitialize)pathTable).EndInit(); ResumeLayout(false);
        }

        /// <summary>
        /// The editor whose elements fill the path table and the curve preview.
        /// </summary>
        private MotionPathEditor pathEditor;

        /// <summary>
        /// The entry being edited; UpdateButton_Click writes the saved values back into it.
        /// </summary>
        private PageEntry entry;

        private IContainer components;

        private CurvePreviewBox curvePreview;

        private RoundedButton updateButton;

        private DefaultLabel idLabel;

        private DefaultLabel tagLabel;

        private DefaultLabel groupLabel;

        private NumericUpDown2 nameTextBox;

        private RichTextBox sourceTextBox;

        private Table pathTable;

        private DefaultLabel editHintLabel;

        private OpenFileDialog openFileDialog;

        private DesignPanel contentPanel;

        private AnimCheckBox triggerCheckBox;

        private FlatComboBox groupComboBox;
    }
}
