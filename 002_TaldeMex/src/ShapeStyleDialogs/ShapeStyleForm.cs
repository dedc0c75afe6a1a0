/*
 * Shows and edits the shared PathPortrayOptions instance. The constructor copies its path mode,
 * align flag, fill flag, colors and dash style into the controls, and fills the dash list from
 * MsoLineDashStyle. The Load handler then reloads the two colors from that same instance. Settings
 * change only in OkButton_Click, which writes every control back, saves, disposes the form and
 * activates the current animation's application. Colors are stored as BGR hex strings and
 * converted through ColorMatcher in both directions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Labels;
using App.Layout;
using ColorPickerHost;
using SyvoMex.QuickControl;
using SyvoMex;
using App.Controls;
using Controls;
using Bootstrap;
using Conversion;
using App.Common;
using Portray.Settings;
using App.Animation.Shared;
using AnimationModels;
using Resources3;
using ShapeNameTranslation;

namespace ShapeStyleDialogs
{
    internal class ShapeStyleForm : TitleBarForm
    {
        private System.ComponentModel.IContainer components = null;
        private DefaultLabel pathModeLabel = null;

        private DesignPanel mainPanel = null;
        private DesignPanel lineStylePanel = null;
        private AnimCheckBox fillCheckBox = null;
        private AnimRadioButton createByOtherRadio = null;
        private DefaultLabel portrayLabel = null;
        private DefaultLabel dashStyleLabel = null;
        private FlatComboBox dashStyleComboBox = null;

        private RoundedButton okButton = null;
        private AnimCheckBox alignToShapeCheckBox = null;
        private AnimRadioButton movePathRadio = null;

        private ColorPicker fillColorPicker = null;
        private ColorPicker lineColorPicker = null;

        public ShapeStyleForm()
        {
            StartupHelper.EnsureInitialized();
            // Must run before any control is touched, because it creates every control field.
            InitializeComponent();

            PathPortrayOptions oExs = PathPortrayOptions.GetInstance();

            createByOtherRadio.Checked = oExs.PathMode == PathPortrayOptions.PathCreationMode.CreateByOther;
            // Always the opposite of the first radio, so exactly one is checked. Any stored mode
            // other than CreateByOther shows as the move option.
            movePathRadio.Checked = !createByOtherRadio.Checked;

            alignToShapeCheckBox.Checked = oExs.PathAlignToShape;
            fillCheckBox.Checked = oExs.PortrayWithFill;
            fillColorPicker.Value = ColorMatcher.FromBgrHex(oExs.PortrayFillColor);
            lineColorPicker.Value = ColorMatcher.FromBgrHex(oExs.PortrayLineColor);

            // Removes the two placeholder strings that InitializeComponent added.
            dashStyleComboBox.Items.Clear();
            foreach (MsoLineDashStyle oData in Enum.GetValues(typeof(MsoLineDashStyle)))
            {
                if (oData != MsoLineDashStyle.msoLineDashStyleMixed)
                {
                    ValueItem lstItem = new ValueItem(oData, Translator.GetInstance().LookupTranslation(StringTable.GetString2(168694), oData.ToString(), true), null);
                    dashStyleComboBox.Items.Add(lstItem);
                    // If the stored style matches no listed value, nothing is selected.
                    if (oData == oExs.PortrayLineDashStyle)
                    {
                        dashStyleComboBox.SelectedItem = lstItem;
                    }
                }
            }

            dashStyleComboBox.DisplayMember = StringTable.GetString2(141900);
            dashStyleComboBox.ValueMember = StringTable.GetString2(141918);
        }

        private void OkButton_Click(object a, EventArgs b)
        {
            PathPortrayOptions oExs = PathPortrayOptions.GetInstance();
            // An unchecked first radio always saves CreateBySelf, whatever mode was loaded.
            oExs.PathMode = createByOtherRadio.Checked ? PathPortrayOptions.PathCreationMode.CreateByOther : PathPortrayOptions.PathCreationMode.CreateBySelf;
            oExs.PathAlignToShape = alignToShapeCheckBox.Checked;
            oExs.PortrayWithFill = fillCheckBox.Checked;
            oExs.PortrayFillColor = ColorMatcher.ToBgrHex(fillColorPicker.Value);
            oExs.PortrayLineColor = ColorMatcher.ToBgrHex(lineColorPicker.Value);
            
            ValueItem oData = dashStyleComboBox.SelectedItem as ValueItem;
            // With no selection the stored dash style is left unchanged rather than reset.
            if (oData != null)
            {
                oExs.PortrayLineDashStyle = (MsoLineDashStyle)oData.ObjValue;
            }
            oExs.SaveSettings();

            // The form is disposed, not hidden, so this instance cannot be shown again.
            Dispose();
            AnimationStore.CurrentAnimation.Application.Activate();
        }

        private void ShapeStyleForm_Load(object a, EventArgs b)
        {
            PathPortrayOptions oExs = PathPortrayOptions.GetInstance();
            fillColorPicker.Value = ColorMatcher.FromBgrHex(oExs.PortrayFillColor);
            lineColorPicker.Value = ColorMatcher.FromBgrHex(oExs.PortrayLineColor);

            // Repaints the owner-drawn combo after the colors are reloaded.
            dashStyleComboBox.Refresh();
        }

        private void ColorPicker_ValueChanged(Color a)
        {

        }

        private void MainPanel_Paint(object a, PaintEventArgs b)
        {

        }
 
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool a)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
            if (a && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(a);
        }

        /// <summary>
        /// Builds and lays out every control. Both color pickers start at black until the
        /// constructor and Load overwrite them, and both report changes to
        /// ColorPicker_ValueChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager a = new System.ComponentModel.ComponentResourceManager(typeof(ShapeStyleForm));
            this.pathModeLabel = new DefaultLabel();
            this.mainPanel = new DesignPanel();
            this.createByOtherRadio = new AnimRadioButton();
            this.fillCheckBox = new AnimCheckBox();
            this.fillColorPicker = new ColorPicker();
            this.lineStylePanel = new DesignPanel();
            this.lineColorPicker = new ColorPicker();
            this.dashStyleComboBox = new FlatComboBox();
            this.dashStyleLabel = new DefaultLabel();
            this.alignToShapeCheckBox = new AnimCheckBox();
            this.movePathRadio = new AnimRadioButton();
            this.portrayLabel = new DefaultLabel();
            this.okButton = new RoundedButton();
            this.mainPanel.SuspendLayout();
            this.lineStylePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            this.SuspendLayout();
            // pathModeLabel
            this.pathModeLabel.BackColor = System.Drawing.Color.Transparent;
            this.pathModeLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pathModeLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pathModeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.pathModeLabel.Location = new System.Drawing.Point(10, 4);
            this.pathModeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.pathModeLabel.Name = StringTable.GetString2(142652);
            this.pathModeLabel.Size = new System.Drawing.Size(65, 20);
            this.pathModeLabel.TabIndex = 36;
            this.pathModeLabel.Text = StringTable.GetString2(245994);
            // mainPanel
            this.mainPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainPanel.DrawBottomLine = true;
            this.mainPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.mainPanel.DrawLeftLine = false;
            this.mainPanel.DrawRightLine = false;
            this.mainPanel.DrawTopLine = false;
            this.mainPanel.ShowBorder = false;
            this.mainPanel.BorderWidth = 2;
            this.mainPanel.Controls.Add(this.createByOtherRadio);
            this.mainPanel.Controls.Add(this.pathModeLabel);
            this.mainPanel.Controls.Add(this.fillCheckBox);
            this.mainPanel.Controls.Add(this.fillColorPicker);
            this.mainPanel.Controls.Add(this.lineStylePanel);
            this.mainPanel.Controls.Add(this.alignToShapeCheckBox);
            this.mainPanel.Controls.Add(this.movePathRadio);
            this.mainPanel.Controls.Add(this.portrayLabel);
            this.mainPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.mainPanel.Location = new System.Drawing.Point(8, 45);
            this.mainPanel.Name = StringTable.GetString2(146706);
            this.mainPanel.RightBorderOffset = 0;
            this.mainPanel.Size = new System.Drawing.Size(350, 170);
            this.mainPanel.TabIndex = 38;
            this.mainPanel.Paint += new PaintEventHandler(MainPanel_Paint);
            // createByOtherRadio
            this.createByOtherRadio.AutoSize = true;
            this.createByOtherRadio.BackColor = System.Drawing.Color.Transparent;
            this.createByOtherRadio.Checked = true;
            this.createByOtherRadio.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.createByOtherRadio.Location = new System.Drawing.Point(29, 27);
            this.createByOtherRadio.Name = StringTable.GetString2(246006);
            this.createByOtherRadio.Size = new System.Drawing.Size(158, 21);
            this.createByOtherRadio.TabIndex = 38;
            this.createByOtherRadio.TabStop = true;
            this.createByOtherRadio.Text = StringTable.GetString2(246048);
            this.createByOtherRadio.UseVisualStyleBackColor = true;
            // fillCheckBox
            this.fillCheckBox.AutoSize = true;
            this.fillCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.fillCheckBox.BindData = null;
            this.fillCheckBox.BRectangle = true;
            this.fillCheckBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.fillCheckBox.Location = new System.Drawing.Point(27, 104);
            this.fillCheckBox.Name = StringTable.GetString2(246074);
            this.fillCheckBox.Size = new System.Drawing.Size(99, 21);
            this.fillCheckBox.TabIndex = 40;
            this.fillCheckBox.Text = StringTable.GetString2(246098);
            this.fillCheckBox.UseVisualStyleBackColor = true;
            // fillColorPicker
            this.fillColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.fillColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.fillColorPicker.Circle = true;
            this.fillColorPicker.CircleColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.fillColorPicker.Location = new System.Drawing.Point(126, 107);
            this.fillColorPicker.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.fillColorPicker.Name = StringTable.GetString2(246114);
            this.fillColorPicker.Range = false;
            this.fillColorPicker.ShowValue = true;
            this.fillColorPicker.Size = new System.Drawing.Size(110, 19);
            this.fillColorPicker.TabIndex = 40;
            this.fillColorPicker.Value = System.Drawing.Color.Black;
            this.fillColorPicker.AddValueChangedHandler(new ColorPicker.ColorChangedHandler(this.ColorPicker_ValueChanged));
            // lineStylePanel
            this.lineStylePanel.DrawBottomLine = true;
            this.lineStylePanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.lineStylePanel.DrawLeftLine = true;
            this.lineStylePanel.DrawRightLine = true;
            this.lineStylePanel.DrawTopLine = true;
            this.lineStylePanel.ShowBorder = false;
            this.lineStylePanel.BorderWidth = 2;
            this.lineStylePanel.Controls.Add(this.lineColorPicker);
            this.lineStylePanel.Controls.Add(this.dashStyleComboBox);
            this.lineStylePanel.Controls.Add(this.dashStyleLabel);
            this.lineStylePanel.Location = new System.Drawing.Point(24, 131);
            this.lineStylePanel.Name = StringTable.GetString2(133030);
            this.lineStylePanel.RightBorderOffset = 0;
            this.lineStylePanel.Size = new System.Drawing.Size(320, 29);
            this.lineStylePanel.TabIndex = 42;
            // lineColorPicker
            this.lineColorPicker.BackColor = System.Drawing.Color.Transparent;
            this.lineColorPicker.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.lineColorPicker.Circle = true;
            this.lineColorPicker.CircleColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lineColorPicker.Location = new System.Drawing.Point(218, 5);
            this.lineColorPicker.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lineColorPicker.Name = StringTable.GetString2(246146);
            this.lineColorPicker.Range = false;
            this.lineColorPicker.ShowValue = true;
            this.lineColorPicker.Size = new System.Drawing.Size(95, 19);
            this.lineColorPicker.TabIndex = 40;
            this.lineColorPicker.Value = System.Drawing.Color.Black;
            this.lineColorPicker.AddValueChangedHandler(new ColorPicker.ColorChangedHandler(this.ColorPicker_ValueChanged));
            // dashStyleComboBox
            this.dashStyleComboBox.BackColor = System.Drawing.Color.White;
            this.dashStyleComboBox.SetTag(null);
            this.dashStyleComboBox.HoverBorderColor = System.Drawing.Color.Red;
            this.dashStyleComboBox.BorderColor = System.Drawing.Color.LightGray;
            this.dashStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.dashStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dashStyleComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dashStyleComboBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dashStyleComboBox.ForeColor = System.Drawing.Color.Black;
            this.dashStyleComboBox.FormattingEnabled = true;
            this.dashStyleComboBox.SetArrowColor(System.Drawing.Color.Black);
            this.dashStyleComboBox.SetItemHeight(15);
            this.dashStyleComboBox.Items.AddRange(new object[] {
            StringTable.GetString2(246178),
            StringTable.GetString2(246192)});
            this.dashStyleComboBox.Location = new System.Drawing.Point(68, 4);
            this.dashStyleComboBox.MaxDropDownItems = 100;
            this.dashStyleComboBox.Name = StringTable.GetString2(167158);
            this.dashStyleComboBox.SetHighlightColor(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))));
            this.dashStyleComboBox.Size = new System.Drawing.Size(144, 21);
            this.dashStyleComboBox.TabIndex = 43;
            // dashStyleLabel
            this.dashStyleLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dashStyleLabel.Location = new System.Drawing.Point(4, 6);
            this.dashStyleLabel.Name = StringTable.GetString2(174424);
            this.dashStyleLabel.Size = new System.Drawing.Size(68, 17);
            this.dashStyleLabel.TabIndex = 42;
            this.dashStyleLabel.Text = StringTable.GetString2(246206);
            this.dashStyleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // alignToShapeCheckBox
            this.alignToShapeCheckBox.AutoSize = true;
            this.alignToShapeCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.alignToShapeCheckBox.BindData = null;
            this.alignToShapeCheckBox.BRectangle = true;
            this.alignToShapeCheckBox.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.alignToShapeCheckBox.Location = new System.Drawing.Point(29, 52);
            this.alignToShapeCheckBox.Name = StringTable.GetString2(246220);
            this.alignToShapeCheckBox.Size = new System.Drawing.Size(111, 21);
            this.alignToShapeCheckBox.TabIndex = 40;
            this.alignToShapeCheckBox.Text = StringTable.GetString2(246256);
            this.alignToShapeCheckBox.UseVisualStyleBackColor = true;
            // movePathRadio
            this.movePathRadio.AutoSize = true;
            this.movePathRadio.BackColor = System.Drawing.Color.Transparent;
            this.movePathRadio.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.movePathRadio.Location = new System.Drawing.Point(192, 26);
            this.movePathRadio.Name = StringTable.GetString2(246274);
            this.movePathRadio.Size = new System.Drawing.Size(74, 21);
            this.movePathRadio.TabIndex = 38;
            this.movePathRadio.Text = StringTable.GetString2(246314);
            this.movePathRadio.UseVisualStyleBackColor = true;
            // portrayLabel
            this.portrayLabel.BackColor = System.Drawing.Color.Transparent;
            this.portrayLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.portrayLabel.Font = new System.Drawing.Font(StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.portrayLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(18)))), ((int)(((byte)(18)))));
            this.portrayLabel.Location = new System.Drawing.Point(10, 82);
            this.portrayLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.portrayLabel.Name = StringTable.GetString2(142720);
            this.portrayLabel.Size = new System.Drawing.Size(65, 20);
            this.portrayLabel.TabIndex = 36;
            this.portrayLabel.Text = StringTable.GetString2(246326);
            // okButton
            this.okButton.AutoSize = false;
            this.okButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.okButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.okButton.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.okButton.PressedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(84)))), ((int)(((byte)(61)))));
            this.okButton.BorderWidth = 1;
            this.okButton.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(94)))), ((int)(((byte)(71)))));
            this.okButton.ButtonFont = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.okButton.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.okButton.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.okButton.ForeColor = System.Drawing.Color.White;
            this.okButton.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(71)))));
            this.okButton.Location = new System.Drawing.Point(268, 221);
            this.okButton.Name = StringTable.GetString2(142986);
            this.okButton.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(84)))), ((int)(((byte)(61)))));
            this.okButton.Radius = 2;
            this.okButton.ShowBorder = false;
            this.okButton.Size = new System.Drawing.Size(83, 32);
            this.okButton.TabIndex = 39;
            this.okButton.TabStop = false;
            this.okButton.Text = StringTable.GetString2(181724);
            this.okButton.TextColor = System.Drawing.Color.White;
            this.okButton.HoverTextColor = System.Drawing.Color.White;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // ShapeStyleForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(a.GetObject(StringTable.GetString2(182708))));
            this.ClientSize = new System.Drawing.Size(367, 270);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.mainPanel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = StringTable.GetString2(246338);
            this.Text = StringTable.GetString2(246376);
            this.Load += new System.EventHandler(this.ShapeStyleForm_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.Controls.SetChildIndex(this.okButton, 0);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.lineStylePanel.ResumeLayout(false);
            this.lineStylePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
