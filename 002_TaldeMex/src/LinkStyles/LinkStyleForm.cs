/*
 * Lets the user edit the look of link lines and link points in a small dialog and shows a live
 * preview. The constructor fills the combo boxes and loads their state from the shared
 * LookLinkSettings singleton. Any option change invalidates pictureBox1, whose Paint handler
 * redraws a sample figure from the current control values. Clicking OK writes every control back
 * into the singleton, saves it, redraws links on the current PowerPoint selection if there is one,
 * then hides the form and reactivates the host application.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace LinkStyles
{
    internal class LinkStyleForm : App.Common.TitleBarForm
    {
        /// <summary>
        /// The combo items must be added before the SelectedIndex assignments below, because the
        /// stored settings are plain indexes into these lists.
        /// </summary>
        public LinkStyleForm()
        {
            InitializeComponent();

            animComboBox1.Items.Clear();
            // Item order fixes the meaning of LinkPointType: index 0 is the oval, which is the
            // only index the preview draws as a circle.
            animComboBox1.Items.Add(new AnimationModels.ValueItem(MsoAutoShapeType.msoShapeOval, Resources3.StringTable.GetString2(168652), null));
            animComboBox1.Items.Add(new AnimationModels.ValueItem(MsoAutoShapeType.msoShapeRectangle, Resources3.StringTable.GetString2(168660), null));
            animComboBox1.Items.Add(new AnimationModels.ValueItem(MsoAutoShapeType.msoShapeDiamond, Resources3.StringTable.GetString2(168668), null));
            animComboBox1.Items.Add(new AnimationModels.ValueItem(MsoAutoShapeType.msoShape5pointStar, Resources3.StringTable.GetString2(168676), null));
            animComboBox1.DisplayMember = Resources3.StringTable.GetString2(141900);
            animComboBox1.ValueMember = Resources3.StringTable.GetString2(141918);

            animComboBox3.Items.Clear();
            animComboBox3.Items.Add(Resources3.StringTable.GetString2(394812));
            animComboBox3.Items.Add(Resources3.StringTable.GetString2(394824));
            animComboBox3.Items.Add(Resources3.StringTable.GetString2(394836));

            animComboBox2.Items.Clear();
            // Enum.GetValues returns members in value order, and the mixed style is skipped, so a
            // saved LinkLineType is a position in this filtered list, not an MsoLineDashStyle
            // value.
            foreach (MsoLineDashStyle dashStyle in Enum.GetValues(typeof(MsoLineDashStyle)))
            {
                if (dashStyle != MsoLineDashStyle.msoLineDashStyleMixed)
                {
                    string caption = ShapeNameTranslation.Translator.GetInstance().LookupTranslation(Resources3.StringTable.GetString2(168694), dashStyle.ToString(), true);
                    animComboBox2.Items.Add(new AnimationModels.ValueItem(dashStyle, caption, null));
                }
            }
            animComboBox2.DisplayMember = Resources3.StringTable.GetString2(141900);
            animComboBox2.ValueMember = Resources3.StringTable.GetString2(141918);

            LinkVisualConfig.LookLinkSettings settings = LinkVisualConfig.LookLinkSettings.GetInstance();
            // Settings keep a transparency fraction, which is turned into alpha here. For example,
            // a stored 0.25 gives (int)(0.75 × 255) = 191.
            colorPicker1.Value = Color.FromArgb((int)((1f - settings.LinkLineColorOpcity) * 255f), Conversion.ColorMatcher.FromBgrHex(settings.LinkLineColor));
            colorPicker2.Value = Color.FromArgb((int)((1f - settings.LinkPointColorOpcity) * 255f), Conversion.ColorMatcher.FromBgrHex(settings.LinkPointColor));
            // An index outside the item range makes WinForms throw ArgumentOutOfRangeException.
            // Each assignment also raises SelectedIndexChanged, which only invalidates the
            // preview.
            animComboBox1.SelectedIndex = settings.LinkPointType;
            numericTextbox3.Text = settings.LinkLineWidth.ToString();
            animComboBox2.SelectedIndex = settings.LinkLineType;
            animComboBox3.SelectedIndex = settings.LinkType;
            numericTextbox2.Text = settings.LinkPointSize.ToString();
            checkBoxGroup.Checked = settings.LinkAfterGroup;
            checkBox2.Checked = settings.ShowLinkPoint;
            checkBox1.Checked = settings.CustomLinkLineColor;
            CanClose = true;
        }

        /// <summary>
        /// The extra style makes the window show without becoming the active window, so the
        /// presentation window keeps the focus.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams createParams = base.CreateParams;
                // WS_EX_NOACTIVATE
                createParams.ExStyle |= 0x08000000;
                return createParams;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            LinkVisualConfig.LookLinkSettings settings = LinkVisualConfig.LookLinkSettings.GetInstance();
            settings.CustomLinkLineColor = checkBox1.Checked;
            settings.LinkLineColor = Conversion.ColorMatcher.ToBgrHex(colorPicker1.Value);
            // Reverses the constructor's conversion. An alpha of 191 saves (255 − 191) / 255 ≈
            // 0.251, so the value can shift slightly on each round trip.
            settings.LinkLineColorOpcity = (255 - colorPicker1.Value.A) / 255f;
            settings.LinkPointColor = Conversion.ColorMatcher.ToBgrHex(colorPicker2.Value);
            settings.LinkPointColorOpcity = (255 - colorPicker2.Value.A) / 255f;
            settings.ShowLinkPoint = checkBox2.Checked;
            settings.LinkPointType = animComboBox1.SelectedIndex;
            settings.LinkLineType = animComboBox2.SelectedIndex;
            // Convert.ToSingle throws FormatException if the text is not a number, and the
            // settings assigned before this line are then already changed but not saved.
            settings.LinkLineWidth = Convert.ToSingle(numericTextbox3.Text);
            settings.LinkPointSize = Convert.ToSingle(numericTextbox2.Text);
            settings.LinkAfterGroup = checkBoxGroup.Checked;
            settings.LinkType = animComboBox3.SelectedIndex;
            settings.SaveSettings();

            // The singleton is fully updated and saved before the selected shapes' links are
            // redrawn. With no selection, only the settings change.
            if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeArrangement.ShapeArranger.GetInstance().DrawLinkLines(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
            }

            HideWindow();
            RaiseTerminated();
            App.Animation.Shared.AnimationStore.CurrentAnimation.Application.Activate();
        }

        private void FrmBackground_Load(object sender, EventArgs e)
        {
            animComboBox2.Refresh();
            animComboBox1.Refresh();
        }

        /// <summary>
        /// Draws a fixed six-point sample using the live control values rather than the saved
        /// settings, so the preview reflects unsaved edits.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.DrawRectangle(new Pen(Color.FromArgb(250, 250, 250), 2f), pictureBox1.ClientRectangle);

            // With the designer size of 332×141, unitX is 66.4, usableHeight is 133.95, topMargin
            // is 7.05 and thirdHeight is 44.65. Point 0 is therefore (66.4, 74.025).
            float unitX = pictureBox1.Width / 5f;
            double usableHeight = pictureBox1.Height * 0.95;
            float topMargin = pictureBox1.Height * 0.05f;
            float thirdHeight = (float)(usableHeight / 3d);

            List<PointF> points = new List<PointF>
            {
                new PointF(unitX, (float)(usableHeight / 2d) + topMargin),
                new PointF(unitX * 2f, thirdHeight * 2f + topMargin),
                new PointF(unitX * 2.1f, thirdHeight * 0.3f + topMargin),
                new PointF(unitX * 3f, thirdHeight + topMargin),
                new PointF(unitX * 3.5f, thirdHeight * 2.6f + topMargin),
                new PointF(unitX * 4f, thirdHeight + topMargin)
            };

            // The width text is parsed on every paint, even when lines are hidden, so non-numeric
            // text fails here too.
            Pen linePen = new Pen(colorPicker1.Value, Convert.ToSingle(numericTextbox3.Text));
            SolidBrush pointBrush = new SolidBrush(colorPicker2.Value);

            // Lines are drawn only when checkBox1 is checked, which is the same flag saved as
            // CustomLinkLineColor.
            if (checkBox1.Checked)
            {
                if (animComboBox3.SelectedIndex == 0)
                {
                    // Index 0 draws a mesh of ten fixed point pairs. Every point has between two
                    // and four neighbours.
                    int[,] meshPairs = { { 0, 1 }, { 0, 2 }, { 1, 2 }, { 1, 3 }, { 1, 4 }, { 2, 3 }, { 2, 5 }, { 3, 4 }, { 3, 5 }, { 4, 5 } };
                    for (int pair = 0; pair < meshPairs.GetLength(0); pair++)
                    {
                        graphics.DrawLine(linePen, points[meshPairs[pair, 0]], points[meshPairs[pair, 1]]);
                    }
                }
                else if (animComboBox3.SelectedIndex == 1)
                {
                    // Index 1 joins the points in list order, giving five segments from point 0 to
                    // point 5.
                    PointF previous = points[0];
                    for (int index = 1; index < points.Count; index++)
                    {
                        PointF current = points[index];
                        graphics.DrawLine(linePen, previous, current);
                        previous = current;
                    }
                }
                else
                {
                    // Any other index draws spokes from point 2 to each of the other five points.
                    int[] spokes = { 0, 1, 3, 4, 5 };
                    foreach (int target in spokes)
                    {
                        graphics.DrawLine(linePen, points[2], points[target]);
                    }
                }
            }

            if (checkBox2.Checked)
            {
                // Each marker is centred on its point by offsetting half the size. A size of 10 at
                // (66.4, 74.025) fills a box starting at (61.4, 69.025).
                float pointSize = Convert.ToSingle(numericTextbox2.Text);
                foreach (PointF point in points)
                {
                    // Only index 0 gives a circle. Every other point type, including diamond and
                    // star, previews as a square.
                    if (animComboBox1.SelectedIndex == 0)
                    {
                        graphics.FillEllipse(pointBrush, point.X - pointSize / 2f, point.Y - pointSize / 2f, pointSize, pointSize);
                    }
                    else
                    {
                        graphics.FillRectangle(pointBrush, point.X - pointSize / 2f, point.Y - pointSize / 2f, pointSize, pointSize);
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the combo boxes, the checkboxes and both numeric boxes. checkBoxGroup is not
        /// wired to it, since grouping does not affect the preview.
        /// </summary>
        private void option_Changed(object sender, EventArgs e)
        {
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// The color pickers use their own delegate signature, so they need separate handlers that
        /// do the same invalidate.
        /// </summary>
        private void colorPicker2_ValueChanged(Color color)
        {
            pictureBox1.Invalidate();
        }

        private void colorPicker1_ValueChanged(Color color)
        {
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer creates container-owned components, so
            // only the base disposal runs in that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkStyleForm));
            this.panel3 = new App.Layout.DesignPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.colorPicker1 = new ColorPickerHost.ColorPicker();
            this.checkBox1 = new SyvoMex.AnimCheckBox();
            this.animComboBox3 = new Controls.FlatComboBox();
            this.animComboBox1 = new Controls.FlatComboBox();
            this.numericTextbox3 = new Controls2.NumericUpDown2();
            this.numericTextbox2 = new Controls2.NumericUpDown2();
            this.label5 = new Labels.DefaultLabel();
            this.label3 = new Labels.DefaultLabel();
            this.label1 = new Labels.DefaultLabel();
            this.label2 = new Labels.DefaultLabel();
            this.animComboBox2 = new Controls.FlatComboBox();
            this.colorPicker2 = new ColorPickerHost.ColorPicker();
            this.checkBoxGroup = new SyvoMex.AnimCheckBox();
            this.checkBox2 = new SyvoMex.AnimCheckBox();
            this.btnOk = new App.Controls.RoundedButton();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel3.DrawBottomLine = true;
            this.panel3.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.panel3.DrawLeftLine = true;
            this.panel3.DrawRightLine = true;
            this.panel3.DrawTopLine = true;
            this.panel3.ShowBorder = false;
            this.panel3.BorderWidth = 2;
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Controls.Add(this.colorPicker1);
            this.panel3.Controls.Add(this.checkBox1);
            this.panel3.Controls.Add(this.animComboBox3);
            this.panel3.Controls.Add(this.animComboBox1);
            this.panel3.Controls.Add(this.numericTextbox3);
            this.panel3.Controls.Add(this.numericTextbox2);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.animComboBox2);
            this.panel3.Controls.Add(this.colorPicker2);
            this.panel3.Controls.Add(this.checkBoxGroup);
            this.panel3.Controls.Add(this.checkBox2);
            this.panel3.Location = new System.Drawing.Point(20, 44);
            this.panel3.Name = "panel3";
            this.panel3.BottomBorderOffset = 0;
            this.panel3.RightBorderOffset = 0;
            this.panel3.Size = new System.Drawing.Size(409, 250);
            this.panel3.TabIndex = 38;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(70, 105);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(332, 141);
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // colorPicker1
            // 
            this.colorPicker1.BackColor = System.Drawing.Color.Transparent;
            this.colorPicker1.ColorAlpha = System.Drawing.Color.FromArgb(216, 216, 216);
            this.colorPicker1.EditAlpha = true;
            this.colorPicker1.EditColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.colorPicker1.Location = new System.Drawing.Point(121, 33);
            this.colorPicker1.Margin = new System.Windows.Forms.Padding(0);
            this.colorPicker1.Name = "colorPicker1";
            this.colorPicker1.PenStyle = false;
            this.colorPicker1.ShowText = true;
            this.colorPicker1.Size = new System.Drawing.Size(95, 20);
            this.colorPicker1.TabIndex = 40;
            this.colorPicker1.Value = System.Drawing.Color.Crimson;
            this.colorPicker1.ValueChanged += new ColorPickerHost.ColorPicker.ColorChangedHandler(this.colorPicker1_ValueChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.BindData = null;
            this.checkBox1.BRectangle = true;
            this.checkBox1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBox1.Location = new System.Drawing.Point(71, 32);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(51, 21);
            this.checkBox1.TabIndex = 40;
            this.checkBox1.Text = "颜色";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.option_Changed);
            // 
            // animComboBox3
            // 
            this.animComboBox3.BackColor = System.Drawing.Color.White;
            this.animComboBox3.SetTag(null);
            this.animComboBox3.HoverBorderColor = System.Drawing.Color.Red;
            this.animComboBox3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.animComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.animComboBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.animComboBox3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.animComboBox3.ForeColor = System.Drawing.Color.Black;
            this.animComboBox3.FormattingEnabled = true;
            this.animComboBox3.SetArrowColor(System.Drawing.Color.Black);
            this.animComboBox3.SetItemHeight(15);
            this.animComboBox3.Location = new System.Drawing.Point(71, 6);
            this.animComboBox3.MaxDropDownItems = 100;
            this.animComboBox3.Name = "animComboBox3";
            this.animComboBox3.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.animComboBox3.Size = new System.Drawing.Size(145, 21);
            this.animComboBox3.TabIndex = 43;
            this.animComboBox3.SelectedIndexChanged += new System.EventHandler(this.option_Changed);
            // 
            // animComboBox1
            // 
            this.animComboBox1.BackColor = System.Drawing.Color.White;
            this.animComboBox1.SetTag(null);
            this.animComboBox1.HoverBorderColor = System.Drawing.Color.Red;
            this.animComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.animComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.animComboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.animComboBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.animComboBox1.ForeColor = System.Drawing.Color.Black;
            this.animComboBox1.FormattingEnabled = true;
            this.animComboBox1.SetArrowColor(System.Drawing.Color.Black);
            this.animComboBox1.SetItemHeight(15);
            this.animComboBox1.Location = new System.Drawing.Point(218, 57);
            this.animComboBox1.MaxDropDownItems = 100;
            this.animComboBox1.Name = "animComboBox1";
            this.animComboBox1.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.animComboBox1.Size = new System.Drawing.Size(93, 21);
            this.animComboBox1.TabIndex = 43;
            this.animComboBox1.SelectedIndexChanged += new System.EventHandler(this.option_Changed);
            // 
            // numericTextbox3
            // 
            this.numericTextbox3.BoundControl = null;
            this.numericTextbox3.SetTagValue(null);
            this.numericTextbox3.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
            this.numericTextbox3.DecimalPlaces = 1;
            this.numericTextbox3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numericTextbox3.ShowUnit = true;
            this.numericTextbox3.SetHideSelection(true);
            this.numericTextbox3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.numericTextbox3.StepSize = 0.1F;
            this.numericTextbox3.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.numericTextbox3.Location = new System.Drawing.Point(315, 33);
            this.numericTextbox3.Margin = new System.Windows.Forms.Padding(1);
            this.numericTextbox3.MaximumValue = 100D;
            this.numericTextbox3.SetMaxLength(32767);
            this.numericTextbox3.MinimumValue = 1D;
            this.numericTextbox3.MinimumSize = new System.Drawing.Size(0, 18);
            this.numericTextbox3.MixedState = false;
            this.numericTextbox3.SetMultiline(true);
            this.numericTextbox3.Name = Resources3.StringTable.GetString2(395004);
            this.numericTextbox3.Size = new System.Drawing.Size(87, 20);
            this.numericTextbox3.UnitSuffix = "";
            this.numericTextbox3.TabIndex = 43;
            this.numericTextbox3.Text = "1";
            this.numericTextbox3.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.numericTextbox3.TextColor = System.Drawing.SystemColors.WindowText;
            this.numericTextbox3.AddValueChangedHandler(new System.EventHandler(this.option_Changed));
            // 
            // numericTextbox2
            // 
            this.numericTextbox2.BoundControl = null;
            this.numericTextbox2.SetTagValue(null);
            this.numericTextbox2.LayoutType = Controls2.NumericUpDown2.LayoutKind.Default;
            this.numericTextbox2.DecimalPlaces = 1;
            this.numericTextbox2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numericTextbox2.ShowUnit = true;
            this.numericTextbox2.SetHideSelection(true);
            this.numericTextbox2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.numericTextbox2.StepSize = 0.5F;
            this.numericTextbox2.ValueType = App.Controls2.NumericTextBox.InputType.Decimal;
            this.numericTextbox2.Location = new System.Drawing.Point(315, 58);
            this.numericTextbox2.Margin = new System.Windows.Forms.Padding(1);
            this.numericTextbox2.MaximumValue = 100D;
            this.numericTextbox2.SetMaxLength(32767);
            this.numericTextbox2.MinimumValue = 1D;
            this.numericTextbox2.MinimumSize = new System.Drawing.Size(0, 18);
            this.numericTextbox2.MixedState = false;
            this.numericTextbox2.SetMultiline(true);
            this.numericTextbox2.Name = Resources3.StringTable.GetString2(395038);
            this.numericTextbox2.Size = new System.Drawing.Size(87, 20);
            this.numericTextbox2.UnitSuffix = "";
            this.numericTextbox2.TabIndex = 43;
            this.numericTextbox2.Text = "1";
            this.numericTextbox2.SetTextAlign(System.Windows.Forms.HorizontalAlignment.Left);
            this.numericTextbox2.TextColor = System.Drawing.SystemColors.WindowText;
            this.numericTextbox2.AddValueChangedHandler(new System.EventHandler(this.option_Changed));
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.label5.Location = new System.Drawing.Point(6, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 17);
            this.label5.TabIndex = 46;
            this.label5.Text = "样式：";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.label3.Location = new System.Drawing.Point(7, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 46;
            this.label3.Text = "点大小";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.label1.Location = new System.Drawing.Point(6, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 46;
            this.label1.Text = "连线颜色：";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(18, 18, 18);
            this.label2.Location = new System.Drawing.Point(7, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 17);
            this.label2.TabIndex = 46;
            this.label2.Text = "连线类型：";
            // 
            // animComboBox2
            // 
            this.animComboBox2.BackColor = System.Drawing.Color.White;
            this.animComboBox2.SetTag(null);
            this.animComboBox2.HoverBorderColor = System.Drawing.Color.Red;
            this.animComboBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.animComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.animComboBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.animComboBox2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.animComboBox2.ForeColor = System.Drawing.Color.Black;
            this.animComboBox2.FormattingEnabled = true;
            this.animComboBox2.SetArrowColor(System.Drawing.Color.Black);
            this.animComboBox2.SetItemHeight(15);
            this.animComboBox2.Location = new System.Drawing.Point(218, 33);
            this.animComboBox2.MaxDropDownItems = 100;
            this.animComboBox2.Name = "animComboBox2";
            this.animComboBox2.SetHighlightColor(System.Drawing.Color.FromArgb(234, 234, 234));
            this.animComboBox2.Size = new System.Drawing.Size(93, 21);
            this.animComboBox2.TabIndex = 43;
            this.animComboBox2.SelectedIndexChanged += new System.EventHandler(this.option_Changed);
            // 
            // colorPicker2
            // 
            this.colorPicker2.BackColor = System.Drawing.Color.Transparent;
            this.colorPicker2.ColorAlpha = System.Drawing.Color.FromArgb(216, 216, 216);
            this.colorPicker2.EditAlpha = true;
            this.colorPicker2.EditColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.colorPicker2.Location = new System.Drawing.Point(121, 58);
            this.colorPicker2.Margin = new System.Windows.Forms.Padding(0);
            this.colorPicker2.Name = "colorPicker2";
            this.colorPicker2.PenStyle = false;
            this.colorPicker2.ShowText = true;
            this.colorPicker2.Size = new System.Drawing.Size(95, 20);
            this.colorPicker2.TabIndex = 40;
            this.colorPicker2.Value = System.Drawing.Color.Red;
            this.colorPicker2.ValueChanged += new ColorPickerHost.ColorPicker.ColorChangedHandler(this.colorPicker2_ValueChanged);
            // 
            // checkBoxGroup
            // 
            this.checkBoxGroup.AutoSize = true;
            this.checkBoxGroup.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxGroup.BindData = null;
            this.checkBoxGroup.BRectangle = true;
            this.checkBoxGroup.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxGroup.Location = new System.Drawing.Point(70, 81);
            this.checkBoxGroup.Name = "checkBoxGroup";
            this.checkBoxGroup.Size = new System.Drawing.Size(111, 21);
            this.checkBoxGroup.TabIndex = 40;
            this.checkBoxGroup.Text = "连线自动组合";
            this.checkBoxGroup.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.BackColor = System.Drawing.Color.Transparent;
            this.checkBox2.BindData = null;
            this.checkBox2.BRectangle = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBox2.Location = new System.Drawing.Point(70, 55);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(51, 21);
            this.checkBox2.TabIndex = 40;
            this.checkBox2.Text = "颜色";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.option_Changed);
            // 
            // btnOk
            // 
            this.btnOk.AutoSize = false;
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(255, 58, 24);
            this.btnOk.HoverBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.btnOk.PressedBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.btnOk.BorderWidth = 1;
            this.btnOk.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.btnOk.ButtonFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.HoverColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.btnOk.Location = new System.Drawing.Point(335, 299);
            this.btnOk.Name = "btnOk";
            this.btnOk.PressedColor = System.Drawing.Color.FromArgb(230, 70, 41);
            this.btnOk.Radius = 2;
            this.btnOk.ShowBorder = false;
            this.btnOk.Size = new System.Drawing.Size(93, 27);
            this.btnOk.TabIndex = 39;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "内置VIP";
            this.btnOk.TextColor = System.Drawing.Color.White;
            this.btnOk.DisabledTextColor = System.Drawing.Color.Gray;
            this.btnOk.HoverTextColor = System.Drawing.Color.White;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // LinkStyleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(448, 347);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panel3);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "分子背景";
            this.Text = "背景设置";
            this.Load += new System.EventHandler(this.FrmBackground_Load);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Controls are reached only through these designer fields. The constructor, btnOk_Click
        /// and the Paint handler all read them directly rather than through a model.
        /// </summary>
        private App.Layout.DesignPanel panel3;
        private App.Controls.RoundedButton btnOk;
        private Controls.FlatComboBox animComboBox3;
        private SyvoMex.AnimCheckBox checkBox1;
        private ColorPickerHost.ColorPicker colorPicker1;
        private SyvoMex.AnimCheckBox checkBoxGroup;
        private SyvoMex.AnimCheckBox checkBox2;
        private Controls.FlatComboBox animComboBox1;
        private Controls2.NumericUpDown2 numericTextbox2;
        private Controls2.NumericUpDown2 numericTextbox3;
        /// <summary>
        /// The preview surface. Its client size sets the coordinates of the sample points.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private Controls.FlatComboBox animComboBox2;
        private Labels.DefaultLabel label2;
        private Labels.DefaultLabel label1;
        private Labels.DefaultLabel label3;
        private Labels.DefaultLabel label5;
        private ColorPickerHost.ColorPicker colorPicker2;
    }
}
