/*
 * Shows the bindings from HotkeyManager in a five-column table, where each row can be switched on
 * or off and given a new key combination, then saves only the bindings that changed. The
 * constructor hides the hotkey registrar, builds the controls and fills the table, keeping each
 * HotkeyBinding in its row's Tag. Key presses on a row rewrite that row's fourth cell, and the
 * check-all box copies its state to every row. The save button parses the fourth cells back into
 * Keys, marks each change in ActionMode, shows the registrar again, saves the changed bindings and
 * disposes the form.
 */
#pragma warning disable
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using PocketTable.Models;
using PocketTable.Renderers;
using System.Collections.Generic;
using HotkeySettings;
using PocketTable.Events;
using System.Text;
using App.Common;
using App.Controls;
using App.Layout;
using Controls;
using PowerPointTools2;
using Resources3;
using Telemetry.Usage;
using ImageResources;
using Dialogs3;
using Bootstrap;
using HotkeyBinding = HotkeySettings.HotkeyManager.HotkeyBinding;

namespace ShortcutSettings
{
    internal class ShortcutSettingsForm : TitleBarForm
    {
        private System.ComponentModel.IContainer components;
        private DesignPanel panel1;
        private RoundedButton animButton3;
        private FlatComboBox comboBox1;
        /// <summary>
        /// Rows hold cells in a fixed order: 0 check, 1 action name with icon, 2 position text, 3
        /// key text, 4 registration status; the handlers below index cells by these numbers.
        /// </summary>
        private PocketTable.Models.Table dataTable;
        private FlatComboBox comboBox2;
        private RoundedButton animButton1;
        /// <summary>
        /// Reflects whether every binding was enabled when the table was filled, and pushes its own
        /// state to every row when changed.
        /// </summary>
        private SyvoMex.AnimCheckBox checkBoxLifeCycle;
        private DesignPanel panel2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShortcutSettingsForm()
        {
            StartupHelper.EnsureInitialized();
            // Hidden here and shown again in OnSaveClick, so the registrar stays hidden while the
            // form is open.
            PowerPointHelpers.GetInstance().GetHotkeyRegistrar().Hide();
            // Must run before Init_table, which reads dataTable and checkBoxLifeCycle created
            // here.
            InitializeComponent();
            Init_table();
            UsageTracker.GetInstance().Record(StringTable.GetString2(101314), StringTable.GetString2(407822), StringTable.GetString2(66716), StringTable.GetString2(407832));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Init_table()
        {
            //CheckBoxColumn
            CheckBoxColumn col_check = new CheckBoxColumn("", (int)(.08 * this.dataTable.Width));
            col_check.DrawText = false;
            col_check.Alignment = ColumnAlignment.Center;
            //ImageColumn
            ImageColumn col_image = new ImageColumn(StringTable.GetString2(407840), (int)(.22 * this.dataTable.Width))
            {
                DrawText = true,
                Renderer = new ImageCellRenderer
                {
                    Alignment = ColumnAlignment.Center,
                    LineAlignment = RowAlignment.Center
                }
            };


            //TextColumn
            TextColumn col_name = new TextColumn(StringTable.GetString2(68496), (int)(.2 * this.dataTable.Width))
            {
                Editable = false,
                Renderer = new TextCellRenderer
                {
                    Alignment = ColumnAlignment.Center,
                    LineAlignment = RowAlignment.Center
                }
            };

            // The five width fractions add up to 1.0 of the table width; with the 485 width set in
            // InitializeComponent they give 38, 106, 97, 145 and 97 pixels after truncation, 483
            // in all.
            TextColumn col_step = new TextColumn(StringTable.GetString2(407832), (int)(.3 * this.dataTable.Width))
            {
                Editable = false,
                Renderer = new TextCellRenderer
                {
                    Alignment = ColumnAlignment.Center,
                    LineAlignment = RowAlignment.Center
                }
            };

            TextColumn col_key = new TextColumn(StringTable.GetString2(407848), (int)(.2 * this.dataTable.Width))
            {
                Editable = false,
                Renderer = new TextCellRenderer
                {
                    Alignment = ColumnAlignment.Center,
                    LineAlignment = RowAlignment.Center
                }
            };
            //TableModel
            this.dataTable.HScroll = false;
            this.dataTable.ShowHScroll = false;
            this.dataTable.SupportKeyFocus = false;
            this.dataTable.CaptionText = StringTable.GetString2(407856);
            this.dataTable.ColumnModel = new ColumnModel(new Column[] { col_check, col_image, col_name, col_step, col_key });
            // Starts from an empty model; rows are added between BeginUpdate and EndUpdate below.
            this.dataTable.TableModel = new TableModel(new Row[] { });
            this.dataTable.TableModel.RowHeight = 25;
            this.dataTable.BeginUpdate();
            this.dataTable.TableModel.Rows.Clear();
            // Stays true only if no binding is disabled; an empty binding list leaves it true.
            bool ALLCheckFlag = true;

            try
            {
                // ----------------------------------------------------------------------
                //Row  
                // ----------------------------------------------------------------------
                List<HotkeyBinding> QueryCollection = HotkeyManager.GetInstance().GetBindings();

                foreach (HotkeyBinding QueryEntity in QueryCollection)
                {
                    // Position -1, 0 and any other value each map to their own table string.
                    string strLR = ((int)QueryEntity.Position == -1) ? StringTable.GetString2(407922) : ((int)QueryEntity.Position == 0) ? StringTable.GetString2(407910) : StringTable.GetString2(407890);
                    string strKey = "";
                    // Joins the keys in their stored order with the GetString2(56444) separator
                    // between them, none before the first; Keys.Control is shown as a table
                    // string, every other key by its Keys name. Example: [Control, A] becomes the
                    // Control text, the separator, then "A".
                    for (int e1 = 0; e1 < QueryEntity.KeyCombination.Count; e1++)
                    {
                        string str = (QueryEntity.KeyCombination[e1] == Keys.Control) ? StringTable.GetString2(158834) : QueryEntity.KeyCombination[e1].ToString();
                        if (e1 != 0)
                        {
                            strKey = strKey + StringTable.GetString2(56444) + str;
                        }
                        else
                        {
                            strKey = strKey + str;
                        }
                    }
                    Cell cellCheck = new Cell();
                    cellCheck.Checked = QueryEntity.Enabled;
                    if (!QueryEntity.Enabled)
                    {
                        ALLCheckFlag = false;
                    }

                    // The status cell is drawn in dark grey when the binding is registered and in
                    // red when it is not.
                    Row row = new Row(
                        new Cell[] { 
                            cellCheck,
                            new Cell(QueryEntity.ActionName, ImageResources2.hotkey),
                            new Cell(strLR),
                            new Cell(strKey),
                            new Cell(QueryEntity.Registered ? StringTable.GetString2(407942) : StringTable.GetString2(407934), QueryEntity.Registered ? Color.FromArgb(66, 66, 66) : Color.FromArgb(255, 58, 24), Color.White, new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134)) 
                        }
                    );
                    //Row
                    row.Tag = QueryEntity;
                    this.dataTable.TableModel.Rows.Add(row);
                }
                // OnCheckAllChanged is attached to this box's CheckedChanged, so a change here
                // copies the value to every row; when the flag is true, every row is already
                // checked.
                this.checkBoxLifeCycle.Checked = ALLCheckFlag;
                for (int e1 = 0; e1 < this.dataTable.ColumnCount; e1++)
                {
                    // Column 1, the image column, keeps the alignment set by its renderer.
                    if (e1 != 1)
                    {
                        Column column = this.dataTable.ColumnModel.Columns[e1];
                        if (column != null)
                        {
                            column.Alignment = ColumnAlignment.Center;
                        }
                    }
                }
                foreach (Row r in this.dataTable.TableModel.Rows)
                {
                    // Only the action name cell and the key cell get this font; the status cell
                    // already got one when it was created.
                    r.Cells[1].Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                    r.Cells[3].Font = new Font(StringTable.GetString2(56636), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
                }
                this.dataTable.EndUpdate();
            }
            catch (SystemException)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveClick(object sender, EventArgs e)
        {
            List<HotkeyBinding> updateHotkeys = new List<HotkeyBinding>();
            foreach (Row row in dataTable.TableModel.Rows)
            {
                HotkeyBinding binding = (HotkeyBinding)row.Tag;
                if (binding != null)
                {
                    // Text is trimmed and split on '+'; an empty cell gives one empty part, which
                    // Enum.Parse rejects, so that row keeps its stored keys.
                    string[] keyArray = row.Cells[3].Text.Trim().Split(new char[] { '+' });
                    List<Keys> keyList = new List<Keys>();

                    // A part that is not a Keys name throws and stops the loop; keyList then takes
                    // the stored keys, so only the check state of that row can change.
                    try
                    {
                        foreach (string key in keyArray)
                        {
                            // The uppercase part is compared with a table string to find Control;
                            // other parts go to Enum.Parse as they are.
                            if (key.ToUpper() == StringTable.GetString2(158470))
                            {
                                keyList.Add(Keys.Control);
                            }
                            else
                            {
                                keyList.Add((Keys)Enum.Parse(typeof(Keys), key));
                            }

                        }
                    }
                    catch { keyList = new List<Keys>(binding.KeyCombination); }

                    // Except works on sets, so order and duplicates are ignored: stored [Control,
                    // A] and parsed [A, Control] count as no key change.
                    List<Keys> result = keyList.Except(binding.KeyCombination).ToList();
                    // A key change needs a parsed key missing from the stored keys, or a stored key
                    // missing from the parsed keys. Example: stored [Control, A], parsed [Control, B]
                    // gives result [B], one new key, so it counts as changed.
                    bool keyChange = result.Count > 0 || binding.KeyCombination.Except(keyList).Any();
                    bool checkChange = binding.Enabled != row.Cells[0].Checked;
                    // Reset on every row, also on rows that stay unchanged.
                    binding.ActionMode = 0;
                    if (keyChange || checkChange)
                    {
                        // ActionMode adds up the changes: 1 for keys only, 2 for check state only,
                        // 3 for both.
                        if (keyChange) binding.ActionMode += 1;
                        if (checkChange) binding.ActionMode += 2;

                        binding.Enabled = row.Cells[0].Checked;
                        // Replaced even when only the check state changed; the list then holds the
                        // same keys, perhaps in a new order.
                        binding.KeyCombination = keyList;
                        updateHotkeys.Add(binding);
                    }
                }
            }

            // Shown before saving, undoing the Hide in the constructor.
            PowerPointHelpers.GetInstance().GetHotkeyRegistrar().Show();
            // Receives only the bindings that changed; if nothing changed, the list is empty.
            HotkeyManager.GetInstance().SaveBindings(updateHotkeys);
            base.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInfoButtonClick(object sender, EventArgs e)
        {
            MessageDisplay.Show2(StringTable.GetString2(407950), this, StringTable.GetString2(382048), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Information, "", false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCellKeyUp(object sender, CellKeyEventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCellKeyDown(object sender, CellKeyEventArgs e)
        {
            StringBuilder strbHotkey = new StringBuilder();
            strbHotkey.Length = 0;
            strbHotkey.Append("");
            // Modifier texts are added in a fixed order: Control, then Alt, then Shift.
            if ((e.Modifiers != Keys.None) && ((e.Modifiers & (Keys.Control | Keys.Alt | Keys.Shift)) != Keys.None))
            {
                if (e.Control)
                {
                    strbHotkey.Append(StringTable.GetString2(407980));
                }
                if (e.Alt)
                {
                    strbHotkey.Append(StringTable.GetString2(407994));
                }
                if (e.Shift)
                {
                    strbHotkey.Append(StringTable.GetString2(408006));
                }
            }

            // Length of the modifier text alone, so the key text can be detected as an addition
            // beyond it.
            int modLength = strbHotkey.Length;
            // In the Keys enumeration these ranges are Escape, 32 to 47, A to Z and F1 to F12; the
            // branch below adds the top-row digits 48 to 57 and the numeric keypad digits 96 to
            // 105. Any other key adds nothing.
            if ((e.KeyValue == 27) || ((e.KeyValue >= 32) && (e.KeyValue <= 47) || (e.KeyValue >= 65) && (e.KeyValue <= 90)) || ((e.KeyValue >= 112) && (e.KeyValue <= 123)))
            {
                strbHotkey.Append(e.KeyCode);
            }
            else if (((e.KeyValue >= 48) && (e.KeyValue <= 57)) || ((e.KeyValue >= 96) && (e.KeyValue <= 105)))
            {
                strbHotkey.Append(e.KeyCode);
            }

            // 16 and 17 are ShiftKey and ControlKey, so pressing a modifier alone never changes
            // the cell.
            if ((e.KeyValue != 17) && (e.KeyValue != 16))
            {
                if (strbHotkey.Length > modLength)
                {
                    // Text without the GetString2(56444) separator gets the GetString2(407980)
                    // text put in front before it is stored in the row's key cell.
                    if (strbHotkey.ToString().Contains(StringTable.GetString2(56444)))
                    {
                        this.dataTable.TableModel.Rows[e.Row].Cells[3].Text = strbHotkey.ToString();
                    }
                    else
                    {
                        this.dataTable.TableModel.Rows[e.Row].Cells[3].Text = StringTable.GetString2(407980) + strbHotkey.ToString();
                    }
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCheckAllChanged(object sender, EventArgs e)
        {
            // Every row's check cell takes the box's state; OnSaveClick compares these cells with
            // each binding's Enabled.
            foreach (Row row in this.dataTable.TableModel.Rows)
            {
                row.Cells[0].Checked = this.checkBoxLifeCycle.Checked;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCellCheckChanged(object sender, CellCheckBoxEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, and only if one
            // exists.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and the table and buttons are inside BeginInit/EndInit while their
        /// properties are set, then resumed at the end. Both combo boxes are created disabled. Each
        /// SetChildIndex call moves a control to index 0, so panel1, set last, ends up at the
        /// front.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShortcutSettingsForm));
            this.panel1 = new DesignPanel();
            this.panel2 = new DesignPanel();
            this.dataTable = new PocketTable.Models.Table();
            this.comboBox2 = new FlatComboBox();
            this.comboBox1 = new FlatComboBox();
            this.animButton3 = new RoundedButton();
            this.checkBoxLifeCycle = new SyvoMex.AnimCheckBox();
            this.animButton1 = new RoundedButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.animButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.animButton1)).BeginInit();
            this.SuspendLayout();
            this.panel1.BackColor = Color.White;
            this.panel1.BackgroundImageLayout = ImageLayout.None;
            this.panel1.DrawBottomLine = true;
            this.panel1.BorderColor = Color.FromArgb(224, 224, 224);
            this.panel1.DrawLeftLine = true;
            this.panel1.DrawRightLine = true;
            this.panel1.DrawTopLine = true;
            this.panel1.ShowBorder = true;
            this.panel1.BorderWidth = 2;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new Point(15, 47);
            this.panel1.Name = StringTable.GetString2(146706);
            this.panel1.RightBorderOffset = 0;
            this.panel1.Size = new Size(490, 470);
            this.panel1.TabIndex = 40;
            this.panel2.BackColor = Color.White;
            this.panel2.BackgroundImageLayout = ImageLayout.None;
            this.panel2.DrawBottomLine = true;
            this.panel2.BorderColor = Color.FromArgb(244, 244, 244);
            this.panel2.DrawLeftLine = false;
            this.panel2.DrawRightLine = false;
            this.panel2.DrawTopLine = false;
            this.panel2.ShowBorder = true;
            this.panel2.BorderWidth = 2;
            this.panel2.Controls.Add(this.dataTable);
            this.panel2.Location = new Point(2, 3);
            this.panel2.Margin = new System.Windows.Forms.Padding(1);
            this.panel2.Name = StringTable.GetString2(144194);
            this.panel2.RightBorderOffset = 0;
            this.panel2.Padding = new System.Windows.Forms.Padding(1);
            this.panel2.Size = new Size(487, 466);
            this.panel2.TabIndex = 40;
            this.dataTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataTable.ColumnResizing = false;
            this.dataTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataTable.Font = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.dataTable.ForeColor = Color.FromArgb(66, 66, 66);
            this.dataTable.FullRowSelect = true;
            this.dataTable.GridColor = Color.FromArgb(128, 255, 128);
            this.dataTable.HeaderFont = new Font(StringTable.GetString2(65752), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.dataTable.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dataTable.Location = new Point(1, 1);
            this.dataTable.Margin = new System.Windows.Forms.Padding(0);
            this.dataTable.MultiSelect = true;
            this.dataTable.Name = StringTable.GetString2(408022);
            this.dataTable.NoItemsText = StringTable.GetString2(380974);
            this.dataTable.SelectionBackColor = Color.Tomato;
            this.dataTable.SelectionForeColor = Color.White;
            this.dataTable.ShowHScroll = false;
            this.dataTable.Size = new Size(485, 464);
            this.dataTable.SupportKeyFocus = false;
            this.dataTable.TabIndex = 44;
            this.dataTable.Text = StringTable.GetString2(183578);
            this.dataTable.UnfocusedSelectionForeColor = Color.Tomato;
            this.dataTable.CellKeyDown += new PocketTable.Events.CellKeyEventHandler(OnCellKeyDown);
            this.dataTable.CellKeyUp += new PocketTable.Events.CellKeyEventHandler(OnCellKeyUp);
            this.dataTable.CellCheckChanged += new PocketTable.Events.CellCheckBoxEventHandler(OnCellCheckChanged);
            this.comboBox2.BackColor = Color.White;
            this.comboBox2.SetTag(null);
            this.comboBox2.HoverBorderColor = Color.Red;
            this.comboBox2.BorderColor = Color.LightGray;
            this.comboBox2.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.Enabled = false;
            this.comboBox2.FlatStyle = FlatStyle.Flat;
            this.comboBox2.Font = new Font(StringTable.GetString2(65752), 10f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.comboBox2.ForeColor = Color.Black;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.SetArrowColor(Color.Black);
            this.comboBox2.SetItemHeight(15);
            this.comboBox2.Location = new Point(149, 529);
            this.comboBox2.MaxDropDownItems = 12;
            this.comboBox2.Name = StringTable.GetString2(408056);
            this.comboBox2.SetHighlightColor(Color.FromArgb(234, 234, 234));
            this.comboBox2.Size = new Size(102, 21);
            this.comboBox2.TabIndex = 45;
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = Color.White;
            this.comboBox1.SetTag(null);
            this.comboBox1.HoverBorderColor = Color.Red;
            this.comboBox1.BorderColor = Color.LightGray;
            this.comboBox1.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Enabled = false;
            this.comboBox1.FlatStyle = FlatStyle.Flat;
            this.comboBox1.Font = new Font(StringTable.GetString2(65752), 10f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.comboBox1.ForeColor = Color.FromArgb(66, 66, 66);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.SetArrowColor(Color.Black);
            this.comboBox1.SetItemHeight(15);
            this.comboBox1.Items.AddRange(new object[] { StringTable.GetString2(408092), StringTable.GetString2(408116) });
            this.comboBox1.Location = new Point(14, 529);
            this.comboBox1.MaxDropDownItems = 12;
            this.comboBox1.Name = StringTable.GetString2(408140);
            this.comboBox1.SetHighlightColor(Color.FromArgb(234, 234, 234));
            this.comboBox1.Size = new Size(129, 21);
            this.comboBox1.TabIndex = 42;
            this.animButton3.AutoSize = false;
            this.animButton3.BackColor = Color.White;
            this.animButton3.BorderColor = Color.FromArgb(255, 58, 24);
            this.animButton3.HoverBorderColor = Color.FromArgb(255, 99, 71);
            this.animButton3.PressedBorderColor = Color.FromArgb(255, 99, 71);
            this.animButton3.BorderWidth = 1;
            this.animButton3.FillColor = Color.LightGray;
            this.animButton3.ButtonFont = new Font(StringTable.GetString2(65798), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.animButton3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.animButton3.DisabledColor = Color.Silver;
            this.animButton3.Font = new Font(StringTable.GetString2(65798), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.animButton3.ForeColor = Color.White;
            this.animButton3.HoverColor = Color.FromArgb(255, 99, 71);
            this.animButton3.Location = new Point(258, 528);
            this.animButton3.Name = StringTable.GetString2(250472);
            this.animButton3.PressedColor = Color.FromArgb(230, 70, 41);
            this.animButton3.Radius = 2;
            this.animButton3.ShowBorder = false;
            this.animButton3.Size = new Size(49, 23);
            this.animButton3.TabIndex = 43;
            this.animButton3.TabStop = false;
            this.animButton3.Text = StringTable.GetString2(227456);
            this.animButton3.TextColor = Color.FromArgb(66, 66, 66);
            this.animButton3.HoverTextColor = Color.White;
            this.animButton3.Click += OnInfoButtonClick;

            this.checkBoxLifeCycle.AutoSize = true;
            this.checkBoxLifeCycle.BackColor = Color.Transparent;
            this.checkBoxLifeCycle.BindData = null;
            this.checkBoxLifeCycle.BRectangle = true;
            this.checkBoxLifeCycle.Font = new Font(StringTable.GetString2(65752), 9f);
            this.checkBoxLifeCycle.Location = new Point(316, 566);
            this.checkBoxLifeCycle.Name = StringTable.GetString2(408184);
            this.checkBoxLifeCycle.Size = new Size(99, 21);
            this.checkBoxLifeCycle.TabIndex = 45;
            this.checkBoxLifeCycle.Text = StringTable.GetString2(408210);
            this.checkBoxLifeCycle.UseVisualStyleBackColor = true;
            this.checkBoxLifeCycle.CheckedChanged += OnCheckAllChanged;
 
            this.animButton1.AutoSize = false;
            this.animButton1.BackColor = Color.White;
            this.animButton1.BorderColor = Color.FromArgb(235, 94, 71);
            this.animButton1.HoverBorderColor = Color.FromArgb(232, 112, 92);
            this.animButton1.PressedBorderColor = Color.FromArgb(210, 88, 68);
            this.animButton1.BorderWidth = 1;
            this.animButton1.FillColor = Color.FromArgb(235, 94, 71);
            this.animButton1.ButtonFont = new Font(StringTable.GetString2(65798), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.animButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.animButton1.DisabledColor = Color.FromArgb(204, 204, 204);
            this.animButton1.Font = new Font(StringTable.GetString2(65798), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.animButton1.ForeColor = Color.White;
            this.animButton1.HoverColor = Color.FromArgb(232, 112, 92);
            this.animButton1.Location = new Point(420, 555);
            this.animButton1.Name = StringTable.GetString2(408226);
            this.animButton1.PressedColor = Color.FromArgb(210, 88, 68);
            this.animButton1.Radius = 2;
            this.animButton1.ShowBorder = false;
            this.animButton1.Size = new Size(80, 30);
            this.animButton1.TabIndex = 43;
            this.animButton1.TabStop = false;
            this.animButton1.Text = StringTable.GetString2(176204);
            this.animButton1.TextColor = Color.White;
            this.animButton1.HoverTextColor = Color.White;
            this.animButton1.Click += OnSaveClick;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = (Image)resources.GetObject(StringTable.GetString2(182708));
            base.ClientSize = new Size(519, 605);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.comboBox2);
            base.Controls.Add(this.checkBoxLifeCycle);
            base.Controls.Add(this.comboBox1);
            base.Controls.Add(this.animButton3);
            base.Controls.Add(this.animButton1);
            base.Location = new Point(0, 0);
            base.Name = StringTable.GetString2(408258);
            this.Text = StringTable.GetString2(408306);
            this.Controls.SetChildIndex(this.animButton1, 0);
            this.Controls.SetChildIndex(this.animButton3, 0);
            this.Controls.SetChildIndex(this.comboBox1, 0);
            this.Controls.SetChildIndex(this.checkBoxLifeCycle, 0);
            this.Controls.SetChildIndex(this.comboBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.animButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.animButton1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
