/*
 * A dialog that edits the shared ShapeAligner option flags and then applies them to the current
 * shape selection. The constructor builds the controls and then InitializeData copies the Scope,
 * SizeOption and PositionOption bit flags into checkboxes and radio buttons. While the dialog is
 * open, the CheckedChanged handlers keep the size and position sub-panels enabled only when their
 * parent checkbox is checked. They also keep at least one box checked in each two-axis pair.
 * editor_Confirm clears and rebuilds every flag from the controls, saves them if asked, rearranges
 * any selected shapes, shows a tip and disposes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SyvoMex;
using App.Common;
using App.Controls;
using App.Layout;
using Labels;
using ShapeAlignment2;
using ShapeArrangement;
using PowerPointTools2;
using Dialogs3;
using Resources3;
using Bootstrap;

namespace RulerSettingsUI
{
    class RulerSettingsForm: TitleBarForm
    {
        #region Field

        private IContainer components;
        private DesignPanel panelEx1;
        private AnimCheckBox checkbox_Rotation;
        private AnimCheckBox checkbox_CenterY;
        private AnimCheckBox checkbox_CenterX;
        private AnimCheckBox checkbox_LocationEnabled;
        private SyvoMex.QuickControl.AnimRadioButton radio_FixedWidth;
        private SyvoMex.QuickControl.AnimRadioButton raidio_ScaleSize;
        private AnimCheckBox checkbox_SizeEnabled;
        private AnimCheckBox checkbox_BottomRight;
        private AnimCheckBox checkbox_FixedHeight;
        private DefaultLabel defaultLabel1;
        private DefaultLabel defaultLabel2;
        private DefaultLabel defaultLabel3;
        private DesignPanel panelEx2;
        private DesignPanel panelEx3;
        private DefaultLabel defaultLabel4;
        private SyvoMex.QuickControl.AnimRadioButton radio_Center;
        private SyvoMex.QuickControl.AnimRadioButton radio_TopLeft;
        private DefaultLabel defaultLabel5;
        private DefaultLabel defaultLabel6;
        private RoundedButton confirm;
        private AnimCheckBox checkbox_ApplyContent;
        private AnimCheckBox checkbox_KeepLayout;
        private AnimCheckBox checkbox_SaveSettings;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialisation runs before any control is built, and InitializeData must follow
        /// InitializeComponent because it writes to control fields that are null until then.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RulerSettingsForm()
        {
            StartupHelper.EnsureInitialized();
            InitializeComponent();
            InitializeData();
        }

        #endregion

        #region Event

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeData()
        {
            // Reads the option object that editor_Confirm and the ApplyContent handler also write
            // to through ShapeAligner.GetInstance.
            var option = ShapeAligner.GetInstance();

            checkbox_KeepLayout.Checked = option.KeepLayout;

            checkbox_Rotation.Checked = (option.Scope & ShapeAligner.RulerTarget.Ruler_Rotation) != 0;

            checkbox_SizeEnabled.Checked = (option.Scope & ShapeAligner.RulerTarget.Ruler_Size) != 0;

            // Without the Size flag, the size controls keep their designer defaults: fixed radio
            // checked and both axis boxes unchecked.
            if ((option.Scope & ShapeAligner.RulerTarget.Ruler_Size) != 0)
            {
                panelEx2.Enabled = true;
                // Scale wins when scale and fixed bits are both set, e.g.
                // Size_Scale|Size_FixedWidth checks only the scale radio.
                if ((option.SizeOption & ShapeAligner.SizeMode2.Size_Scale) != 0)
                {
                    raidio_ScaleSize.Checked = true;
                    radio_FixedWidth.Checked = false;
                }
                else if((option.SizeOption & ShapeAligner.SizeMode2.Size_FixedWidth) != 0 ||
                    (option.SizeOption & ShapeAligner.SizeMode2.Size_FixedHight) != 0)
                {
                    raidio_ScaleSize.Checked = false;
                    radio_FixedWidth.Checked = true;
                    checkbox_BottomRight.Checked = (option.SizeOption &
                                                  ShapeAligner.SizeMode2.Size_FixedWidth) != 0;
                    checkbox_FixedHeight.Checked = (option.SizeOption &
                                                ShapeAligner.SizeMode2.Size_FixedHight) != 0;
                }
                else
                {
                    // No size bits at all falls back to scale, matching what editor_Confirm writes
                    // when no fixed axis is chosen.
                    raidio_ScaleSize.Checked = true;
                    radio_FixedWidth.Checked = false;
                }
            }

            checkbox_LocationEnabled.Checked = (option.Scope & ShapeAligner.RulerTarget.Ruler_Postion) !=
                                               0;

            // Center bits take precedence over TopLeft bits, and the same two axis checkboxes
            // serve both modes as the X and Y choices. With no position bits the designer default
            // (center radio, both axes unchecked) stays.
            if ((option.PositionOption & ShapeAligner.PositionMode.Position_CenterX) != 0 ||
                (option.PositionOption & ShapeAligner.PositionMode.Position_CenterY) != 0)
            {
                radio_Center.Checked = true;
                radio_TopLeft.Checked = false;
                checkbox_CenterX.Checked =
                    (option.PositionOption & ShapeAligner.PositionMode.Position_CenterX) != 0;
                checkbox_CenterY.Checked =
                    (option.PositionOption & ShapeAligner.PositionMode.Position_CenterY) != 0;
            }
            else if((option.PositionOption & ShapeAligner.PositionMode.Position_TopLeftX) != 0 ||
                (option.PositionOption & ShapeAligner.PositionMode.Position_TopLeftY) != 0)
            {
                radio_Center.Checked = false;
                radio_TopLeft.Checked = true;
                checkbox_CenterX.Checked =
                    (option.PositionOption & ShapeAligner.PositionMode.Position_TopLeftX) != 0;
                checkbox_CenterY.Checked =
                    (option.PositionOption & ShapeAligner.PositionMode.Position_TopLeftY) != 0;
            }

            checkbox_ApplyContent.Checked = option.ApplyContent;
            panelEx3.Enabled = checkbox_LocationEnabled.Checked;
            panelEx2.Enabled = checkbox_SizeEnabled.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkbox_CheckedChanged(object sender, EventArgs e)
        {
            panelEx3.Enabled = checkbox_LocationEnabled.Checked;
            panelEx2.Enabled = checkbox_SizeEnabled.Checked;
        }

        /// <summary>
        /// Both size radios are wired here, so either change re-evaluates whether the fixed-axis
        /// boxes can be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void raidio_CheckedChanged(object sender, EventArgs e)
        {
            checkbox_FixedHeight.Enabled = radio_FixedWidth.Checked;
            checkbox_BottomRight.Enabled = radio_FixedWidth.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkbox_pad_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the last checked axis re-checks the sender, so at least one of X/Y stays
            // on. The nested CheckedChanged then sees a checked box and stops.
            if (!(checkbox_CenterX.Checked || checkbox_CenterY.Checked))
            {
                ((CheckBox)sender).Checked = true;
            }
        }

        /// <summary>
        /// Same rule for the fixed-height/width pair: one of the two always stays checked after a
        /// user toggle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkbox_flash_CheckedChanged(object sender, EventArgs e)
        {
            if (!(checkbox_FixedHeight.Checked || checkbox_BottomRight.Checked))
            {
                ((CheckBox)sender).Checked = true;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void editor_Confirm(object sender, EventArgs e)
        {
            var option = ShapeAligner.GetInstance();

            option.KeepLayout = checkbox_KeepLayout.Checked;

            // Zeroing is required because the steps below only OR bits in; otherwise flags from
            // the previous settings would survive.
            option.Scope = 0;
            option.SizeOption = 0;
            option.PositionOption = 0;

            option.ApplyContent = checkbox_ApplyContent.Checked;

            if (checkbox_Rotation.Checked)
            {
                option.Scope |= ShapeAligner.RulerTarget.Ruler_Rotation;
            }

            if (checkbox_SizeEnabled.Checked)
            {
                option.Scope |= ShapeAligner.RulerTarget.Ruler_Size;
                // Falls back to scale when neither fixed box is checked, so an enabled size target
                // never ends with SizeOption 0. For example, fixed radio on and both boxes off
                // yields Size_Scale.
                if (raidio_ScaleSize.Checked || (!checkbox_FixedHeight.Checked && !checkbox_BottomRight.Checked))
                {
                    option.SizeOption |= ShapeAligner.SizeMode2.Size_Scale;
                }
                else
                {
                    if (checkbox_FixedHeight.Checked)
                    {
                        option.SizeOption |= ShapeAligner.SizeMode2.Size_FixedHight;
                    }
                    if (checkbox_BottomRight.Checked)
                    {
                        option.SizeOption |= ShapeAligner.SizeMode2.Size_FixedWidth;
                    }
                }
            }

            if (checkbox_LocationEnabled.Checked)
            {
                option.Scope |= ShapeAligner.RulerTarget.Ruler_Postion;
                // The same X/Y checkboxes map to Center bits or TopLeft bits depending on the
                // radio. If both are unchecked, Ruler_Postion is set with PositionOption 0.
                if (radio_Center.Checked)
                {
                    if (checkbox_CenterX.Checked)
                    {
                        option.PositionOption |= ShapeAligner.PositionMode.Position_CenterX;
                    }
                    if (checkbox_CenterY.Checked)
                    {
                        option.PositionOption |= ShapeAligner.PositionMode.Position_CenterY;
                    }
                }
                else if (radio_TopLeft.Checked)
                {
                    if (checkbox_CenterX.Checked)
                    {
                        option.PositionOption |= ShapeAligner.PositionMode.Position_TopLeftX;
                    }
                    if (checkbox_CenterY.Checked)
                    {
                        option.PositionOption |= ShapeAligner.PositionMode.Position_TopLeftY;
                    }
                }
            }

            // Without this box the new flags stay only in the in-memory option object.
            if (checkbox_SaveSettings.Checked)
            {
                option.SaveSettings();
            }

            // Shapes are tagged before ListShapes reads the same selected range, and ArrangeShapes
            // then runs on that list.
            if (PowerPointHelpers.HasSelectedShapes(null))
            {
                ShapeArranger.TagShapeRangeNames(PowerPointHelpers.GetSelectedShapeRange());
                ShapeArranger.GetInstance().ArrangeShapes(ShapeArranger.GetInstance().ListShapes(PowerPointHelpers.GetSelectedShapeRange()), false);
                MessageDisplay.Show2(StringTable.GetString2(330210), null, StringTable.GetString2(55902),
                    MessageDisplay.MessageButtons.ArrangeTip, true, true, StringTable.GetString2(55914),
                    StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false,
                    MessageDisplay.MessageIcon.Information, "", false);
                // Records the tip state from the keep-layout box once the tip has been shown.
                MessageDisplay.UpdateTipState(MessageDisplay.MessageButtons.ArrangeTip, checkbox_KeepLayout.Checked);
            }

            // Disposes the form after every confirm, whether or not shapes were selected. This
            // goes through the Dispose(bool) override below.
            base.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkbox_ApplyContent_CheckedChanged(object sender, EventArgs e)
        {
            // Writes ApplyContent immediately, so toggling it changes the shared option even if
            // the dialog is closed without confirming; editor_Confirm writes it again.
            var option = ShapeAligner.GetInstance();

            option.ApplyContent = checkbox_ApplyContent.Checked;

        }

        #endregion

        #region InitializeComponent

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool dispose)
        {
            // Only disposes the container when one exists; base cleanup always runs.
            if (dispose && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(dispose);
        }

        /// <summary>
        /// Builds the nested layout: panelEx1 holds everything, panelEx3 groups position options
        /// and panelEx2 groups size options. It wires each CheckedChanged and Click handler.
        /// Designer defaults are location, size, rotation, keep-layout and save checked, plus the
        /// center and fixed radios, and they remain wherever InitializeData does not overwrite
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulerSettingsForm));
            this.panelEx1 = new DesignPanel();
            this.checkbox_ApplyContent = new SyvoMex.AnimCheckBox();
            this.checkbox_LocationEnabled = new SyvoMex.AnimCheckBox();
            this.checkbox_SizeEnabled = new SyvoMex.AnimCheckBox();
            this.panelEx2 = new DesignPanel();
            this.checkbox_FixedHeight = new SyvoMex.AnimCheckBox();
            this.radio_FixedWidth = new SyvoMex.QuickControl.AnimRadioButton();
            this.defaultLabel3 = new DefaultLabel();
            this.raidio_ScaleSize = new SyvoMex.QuickControl.AnimRadioButton();
            this.checkbox_BottomRight = new SyvoMex.AnimCheckBox();
            this.defaultLabel1 = new DefaultLabel();
            this.panelEx3 = new DesignPanel();
            this.radio_TopLeft = new SyvoMex.QuickControl.AnimRadioButton();
            this.radio_Center = new SyvoMex.QuickControl.AnimRadioButton();
            this.defaultLabel5 = new DefaultLabel();
            this.defaultLabel4 = new DefaultLabel();
            this.checkbox_CenterY = new SyvoMex.AnimCheckBox();
            this.checkbox_CenterX = new SyvoMex.AnimCheckBox();
            this.checkbox_KeepLayout = new SyvoMex.AnimCheckBox();
            this.defaultLabel2 = new DefaultLabel();
            this.checkbox_Rotation = new SyvoMex.AnimCheckBox();
            this.defaultLabel6 = new DefaultLabel();
            this.confirm = new RoundedButton();
            this.checkbox_SaveSettings = new SyvoMex.AnimCheckBox();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.confirm)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Size = new System.Drawing.Size(103, 23);
            this.titleLabel.Text = StringTable.GetString2(405990);
            // 
            // ExitButton
            // 
            this.ExitButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ExitButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelEx1.DrawBottomLine = true;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.panelEx1.DrawLeftLine = true;
            this.panelEx1.DrawRightLine = true;
            this.panelEx1.DrawTopLine = true;
            this.panelEx1.ShowBorder = false;
            this.panelEx1.BorderWidth = 2;
            this.panelEx1.Controls.Add(this.checkbox_ApplyContent);
            this.panelEx1.Controls.Add(this.checkbox_LocationEnabled);
            this.panelEx1.Controls.Add(this.checkbox_SizeEnabled);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Controls.Add(this.checkbox_KeepLayout);
            this.panelEx1.Controls.Add(this.defaultLabel2);
            this.panelEx1.Controls.Add(this.checkbox_Rotation);
            this.panelEx1.Controls.Add(this.defaultLabel6);
            this.panelEx1.Location = new System.Drawing.Point(13, 47);
            this.panelEx1.Name = StringTable.GetString2(146706);
            this.panelEx1.BottomBorderOffset = 0;
            this.panelEx1.RightBorderOffset = 0;
            this.panelEx1.Size = new System.Drawing.Size(277, 288);
            this.panelEx1.TabIndex = 36;
            // 
            // checkbox_ApplyContent
            // 
            this.checkbox_ApplyContent.AutoSize = true;
            this.checkbox_ApplyContent.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_ApplyContent.BindData = null;
            this.checkbox_ApplyContent.BRectangle = true;
            this.checkbox_ApplyContent.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_ApplyContent.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.checkbox_ApplyContent.Location = new System.Drawing.Point(18, 207);
            this.checkbox_ApplyContent.Name = StringTable.GetString2(406008);
            this.checkbox_ApplyContent.Size = new System.Drawing.Size(164, 21);
            this.checkbox_ApplyContent.TabIndex = 40;
            this.checkbox_ApplyContent.Text = StringTable.GetString2(406034);
            this.checkbox_ApplyContent.UseVisualStyleBackColor = false;
            this.checkbox_ApplyContent.CheckedChanged += new System.EventHandler(this.checkbox_ApplyContent_CheckedChanged);
            // 
            // checkbox_LocationEnabled
            // 
            this.checkbox_LocationEnabled.AutoSize = true;
            this.checkbox_LocationEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_LocationEnabled.BindData = null;
            this.checkbox_LocationEnabled.BRectangle = true;
            this.checkbox_LocationEnabled.Checked = true;
            this.checkbox_LocationEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkbox_LocationEnabled.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_LocationEnabled.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.checkbox_LocationEnabled.Location = new System.Drawing.Point(18, 25);
            this.checkbox_LocationEnabled.Name = StringTable.GetString2(406062);
            this.checkbox_LocationEnabled.Size = new System.Drawing.Size(75, 21);
            this.checkbox_LocationEnabled.TabIndex = 0;
            this.checkbox_LocationEnabled.Text = StringTable.GetString2(406098);
            this.checkbox_LocationEnabled.UseVisualStyleBackColor = false;
            this.checkbox_LocationEnabled.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // checkbox_SizeEnabled
            // 
            this.checkbox_SizeEnabled.AutoSize = true;
            this.checkbox_SizeEnabled.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_SizeEnabled.BindData = null;
            this.checkbox_SizeEnabled.BRectangle = true;
            this.checkbox_SizeEnabled.Checked = true;
            this.checkbox_SizeEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkbox_SizeEnabled.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_SizeEnabled.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.checkbox_SizeEnabled.Location = new System.Drawing.Point(18, 103);
            this.checkbox_SizeEnabled.Name = StringTable.GetString2(406110);
            this.checkbox_SizeEnabled.Size = new System.Drawing.Size(75, 21);
            this.checkbox_SizeEnabled.TabIndex = 0;
            this.checkbox_SizeEnabled.Text = StringTable.GetString2(406138);
            this.checkbox_SizeEnabled.UseVisualStyleBackColor = false;
            this.checkbox_SizeEnabled.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // panelEx2
            // 
            this.panelEx2.AutoSize = true;
            this.panelEx2.DrawBottomLine = true;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.panelEx2.DrawLeftLine = true;
            this.panelEx2.DrawRightLine = true;
            this.panelEx2.DrawTopLine = true;
            this.panelEx2.ShowBorder = false;
            this.panelEx2.BorderWidth = 2;
            this.panelEx2.Controls.Add(this.checkbox_FixedHeight);
            this.panelEx2.Controls.Add(this.radio_FixedWidth);
            this.panelEx2.Controls.Add(this.defaultLabel3);
            this.panelEx2.Controls.Add(this.raidio_ScaleSize);
            this.panelEx2.Controls.Add(this.checkbox_BottomRight);
            this.panelEx2.Controls.Add(this.defaultLabel1);
            this.panelEx2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panelEx2.Location = new System.Drawing.Point(31, 125);
            this.panelEx2.Name = StringTable.GetString2(406150);
            this.panelEx2.BottomBorderOffset = 0;
            this.panelEx2.RightBorderOffset = 0;
            this.panelEx2.Size = new System.Drawing.Size(229, 51);
            this.panelEx2.TabIndex = 39;
            // 
            // checkbox_FixedHeight
            // 
            this.checkbox_FixedHeight.AutoSize = true;
            this.checkbox_FixedHeight.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_FixedHeight.BindData = null;
            this.checkbox_FixedHeight.BRectangle = true;
            this.checkbox_FixedHeight.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_FixedHeight.Location = new System.Drawing.Point(150, 27);
            this.checkbox_FixedHeight.Name = StringTable.GetString2(406178);
            this.checkbox_FixedHeight.Size = new System.Drawing.Size(51, 21);
            this.checkbox_FixedHeight.TabIndex = 0;
            this.checkbox_FixedHeight.Text = StringTable.GetString2(371764);
            this.checkbox_FixedHeight.UseVisualStyleBackColor = false;
            this.checkbox_FixedHeight.CheckedChanged += new System.EventHandler(this.checkbox_flash_CheckedChanged);
            // 
            // radio_FixedWidth
            // 
            this.radio_FixedWidth.AutoSize = true;
            this.radio_FixedWidth.BackColor = System.Drawing.Color.Transparent;
            this.radio_FixedWidth.Checked = true;
            this.radio_FixedWidth.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radio_FixedWidth.Location = new System.Drawing.Point(66, 4);
            this.radio_FixedWidth.Name = StringTable.GetString2(406218);
            this.radio_FixedWidth.Size = new System.Drawing.Size(74, 21);
            this.radio_FixedWidth.TabIndex = 0;
            this.radio_FixedWidth.TabStop = true;
            this.radio_FixedWidth.Text = StringTable.GetString2(144498);
            this.radio_FixedWidth.UseVisualStyleBackColor = true;
            this.radio_FixedWidth.CheckedChanged += new System.EventHandler(this.raidio_CheckedChanged);
            // 
            // defaultLabel3
            // 
            this.defaultLabel3.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.defaultLabel3.ForeColor = System.Drawing.Color.Black;
            this.defaultLabel3.Location = new System.Drawing.Point(5, 28);
            this.defaultLabel3.Name = StringTable.GetString2(143750);
            this.defaultLabel3.Size = new System.Drawing.Size(59, 17);
            this.defaultLabel3.TabIndex = 58;
            this.defaultLabel3.Text = StringTable.GetString2(406254);
            this.defaultLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // raidio_ScaleSize
            // 
            this.raidio_ScaleSize.AutoSize = true;
            this.raidio_ScaleSize.BackColor = System.Drawing.Color.Transparent;
            this.raidio_ScaleSize.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.raidio_ScaleSize.Location = new System.Drawing.Point(150, 4);
            this.raidio_ScaleSize.Name = StringTable.GetString2(406268);
            this.raidio_ScaleSize.Size = new System.Drawing.Size(74, 21);
            this.raidio_ScaleSize.TabIndex = 0;
            this.raidio_ScaleSize.Text = StringTable.GetString2(406304);
            this.raidio_ScaleSize.UseVisualStyleBackColor = true;
            this.raidio_ScaleSize.CheckedChanged += new System.EventHandler(this.raidio_CheckedChanged);
            // 
            // checkbox_BottomRight
            // 
            this.checkbox_BottomRight.AutoSize = true;
            this.checkbox_BottomRight.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_BottomRight.BindData = null;
            this.checkbox_BottomRight.BRectangle = true;
            this.checkbox_BottomRight.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_BottomRight.Location = new System.Drawing.Point(66, 27);
            this.checkbox_BottomRight.Name = StringTable.GetString2(406316);
            this.checkbox_BottomRight.Size = new System.Drawing.Size(51, 21);
            this.checkbox_BottomRight.TabIndex = 0;
            this.checkbox_BottomRight.Text = StringTable.GetString2(371772);
            this.checkbox_BottomRight.UseVisualStyleBackColor = false;
            this.checkbox_BottomRight.CheckedChanged += new System.EventHandler(this.checkbox_flash_CheckedChanged);
            // 
            // defaultLabel1
            // 
            this.defaultLabel1.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.defaultLabel1.ForeColor = System.Drawing.Color.Black;
            this.defaultLabel1.Location = new System.Drawing.Point(5, 3);
            this.defaultLabel1.Name = StringTable.GetString2(132726);
            this.defaultLabel1.Size = new System.Drawing.Size(59, 17);
            this.defaultLabel1.TabIndex = 58;
            this.defaultLabel1.Text = StringTable.GetString2(406356);
            this.defaultLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelEx3
            // 
            this.panelEx3.AutoSize = true;
            this.panelEx3.DrawBottomLine = true;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.panelEx3.DrawLeftLine = true;
            this.panelEx3.DrawRightLine = true;
            this.panelEx3.DrawTopLine = true;
            this.panelEx3.ShowBorder = false;
            this.panelEx3.BorderWidth = 2;
            this.panelEx3.Controls.Add(this.radio_TopLeft);
            this.panelEx3.Controls.Add(this.radio_Center);
            this.panelEx3.Controls.Add(this.defaultLabel5);
            this.panelEx3.Controls.Add(this.defaultLabel4);
            this.panelEx3.Controls.Add(this.checkbox_CenterY);
            this.panelEx3.Controls.Add(this.checkbox_CenterX);
            this.panelEx3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panelEx3.Location = new System.Drawing.Point(31, 47);
            this.panelEx3.Name = StringTable.GetString2(406370);
            this.panelEx3.BottomBorderOffset = 0;
            this.panelEx3.RightBorderOffset = 0;
            this.panelEx3.Size = new System.Drawing.Size(239, 53);
            this.panelEx3.TabIndex = 39;
            // 
            // radio_TopLeft
            // 
            this.radio_TopLeft.AutoSize = true;
            this.radio_TopLeft.BackColor = System.Drawing.Color.Transparent;
            this.radio_TopLeft.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radio_TopLeft.Location = new System.Drawing.Point(150, 5);
            this.radio_TopLeft.Name = StringTable.GetString2(406396);
            this.radio_TopLeft.Size = new System.Drawing.Size(86, 21);
            this.radio_TopLeft.TabIndex = 0;
            this.radio_TopLeft.Text = StringTable.GetString2(406436);
            this.radio_TopLeft.UseVisualStyleBackColor = true;
            // 
            // radio_Center
            // 
            this.radio_Center.AutoSize = true;
            this.radio_Center.BackColor = System.Drawing.Color.Transparent;
            this.radio_Center.Checked = true;
            this.radio_Center.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.radio_Center.Location = new System.Drawing.Point(66, 3);
            this.radio_Center.Name = StringTable.GetString2(406450);
            this.radio_Center.Size = new System.Drawing.Size(74, 21);
            this.radio_Center.TabIndex = 0;
            this.radio_Center.TabStop = true;
            this.radio_Center.Text = StringTable.GetString2(406488);
            this.radio_Center.UseVisualStyleBackColor = true;
            // 
            // defaultLabel5
            // 
            this.defaultLabel5.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.defaultLabel5.ForeColor = System.Drawing.Color.Black;
            this.defaultLabel5.Location = new System.Drawing.Point(5, 27);
            this.defaultLabel5.Name = StringTable.GetString2(142686);
            this.defaultLabel5.Size = new System.Drawing.Size(56, 17);
            this.defaultLabel5.TabIndex = 58;
            this.defaultLabel5.Text = StringTable.GetString2(406500);
            this.defaultLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // defaultLabel4
            // 
            this.defaultLabel4.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.defaultLabel4.ForeColor = System.Drawing.Color.Black;
            this.defaultLabel4.Location = new System.Drawing.Point(5, 3);
            this.defaultLabel4.Name = StringTable.GetString2(166212);
            this.defaultLabel4.Size = new System.Drawing.Size(56, 17);
            this.defaultLabel4.TabIndex = 58;
            this.defaultLabel4.Text = StringTable.GetString2(406512);
            this.defaultLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkbox_CenterY
            // 
            this.checkbox_CenterY.AutoSize = true;
            this.checkbox_CenterY.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_CenterY.BindData = null;
            this.checkbox_CenterY.BRectangle = true;
            this.checkbox_CenterY.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_CenterY.Location = new System.Drawing.Point(150, 29);
            this.checkbox_CenterY.Name = StringTable.GetString2(406524);
            this.checkbox_CenterY.Size = new System.Drawing.Size(58, 21);
            this.checkbox_CenterY.TabIndex = 0;
            this.checkbox_CenterY.Text = StringTable.GetString2(231118);
            this.checkbox_CenterY.UseVisualStyleBackColor = false;
            this.checkbox_CenterY.CheckedChanged += new System.EventHandler(this.checkbox_pad_CheckedChanged);
            // 
            // checkbox_CenterX
            // 
            this.checkbox_CenterX.AutoSize = true;
            this.checkbox_CenterX.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_CenterX.BindData = null;
            this.checkbox_CenterX.BRectangle = true;
            this.checkbox_CenterX.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_CenterX.Location = new System.Drawing.Point(66, 26);
            this.checkbox_CenterX.Name = StringTable.GetString2(406552);
            this.checkbox_CenterX.Size = new System.Drawing.Size(59, 21);
            this.checkbox_CenterX.TabIndex = 0;
            this.checkbox_CenterX.Text = StringTable.GetString2(231108);
            this.checkbox_CenterX.UseVisualStyleBackColor = false;
            this.checkbox_CenterX.CheckedChanged += new System.EventHandler(this.checkbox_pad_CheckedChanged);
            // 
            // checkbox_KeepLayout
            // 
            this.checkbox_KeepLayout.AutoSize = true;
            this.checkbox_KeepLayout.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_KeepLayout.BindData = null;
            this.checkbox_KeepLayout.BRectangle = true;
            this.checkbox_KeepLayout.Checked = true;
            this.checkbox_KeepLayout.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkbox_KeepLayout.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_KeepLayout.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.checkbox_KeepLayout.Location = new System.Drawing.Point(18, 267);
            this.checkbox_KeepLayout.Name = StringTable.GetString2(406580);
            this.checkbox_KeepLayout.Size = new System.Drawing.Size(219, 21);
            this.checkbox_KeepLayout.TabIndex = 0;
            this.checkbox_KeepLayout.Text = StringTable.GetString2(406616);
            this.checkbox_KeepLayout.UseVisualStyleBackColor = false;
            this.checkbox_KeepLayout.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // defaultLabel2
            // 
            this.defaultLabel2.BackColor = System.Drawing.Color.Transparent;
            this.defaultLabel2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.defaultLabel2.Font = new System.Drawing.Font(StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.defaultLabel2.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
            this.defaultLabel2.Location = new System.Drawing.Point(4, 3);
            this.defaultLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.defaultLabel2.Name = StringTable.GetString2(142720);
            this.defaultLabel2.Size = new System.Drawing.Size(65, 20);
            this.defaultLabel2.TabIndex = 32;
            this.defaultLabel2.Text = StringTable.GetString2(406652);
            // 
            // checkbox_Rotation
            // 
            this.checkbox_Rotation.AutoSize = true;
            this.checkbox_Rotation.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_Rotation.BindData = null;
            this.checkbox_Rotation.BRectangle = true;
            this.checkbox_Rotation.Checked = true;
            this.checkbox_Rotation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkbox_Rotation.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_Rotation.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.checkbox_Rotation.Location = new System.Drawing.Point(18, 180);
            this.checkbox_Rotation.Name = StringTable.GetString2(406664);
            this.checkbox_Rotation.Size = new System.Drawing.Size(75, 21);
            this.checkbox_Rotation.TabIndex = 0;
            this.checkbox_Rotation.Text = StringTable.GetString2(406700);
            this.checkbox_Rotation.UseVisualStyleBackColor = false;
            this.checkbox_Rotation.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
            // 
            // defaultLabel6
            // 
            this.defaultLabel6.BackColor = System.Drawing.Color.Transparent;
            this.defaultLabel6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.defaultLabel6.Font = new System.Drawing.Font(StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.defaultLabel6.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
            this.defaultLabel6.Location = new System.Drawing.Point(4, 243);
            this.defaultLabel6.Margin = new System.Windows.Forms.Padding(0);
            this.defaultLabel6.Name = StringTable.GetString2(142652);
            this.defaultLabel6.Size = new System.Drawing.Size(65, 20);
            this.defaultLabel6.TabIndex = 32;
            this.defaultLabel6.Text = StringTable.GetString2(406712);
            // 
            // confirm
            // 
            this.confirm.AutoSize = false;
            this.confirm.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.confirm.HoverBorderColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.confirm.PressedBorderColor = System.Drawing.Color.FromArgb(230, 70, 41);
            this.confirm.BorderWidth = 1;
            this.confirm.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.confirm.ButtonFont = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.confirm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.confirm.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.confirm.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.confirm.ForeColor = System.Drawing.Color.White;
            this.confirm.HoverColor = System.Drawing.Color.FromArgb(255, 99, 71);
            this.confirm.Location = new System.Drawing.Point(186, 355);
            this.confirm.Name = StringTable.GetString2(142986);
            this.confirm.PressedColor = System.Drawing.Color.FromArgb(230, 70, 41);
            this.confirm.Radius = 2;
            this.confirm.ShowBorder = false;
            this.confirm.Size = new System.Drawing.Size(92, 30);
            this.confirm.TabIndex = 37;
            this.confirm.TabStop = false;
            this.confirm.Text = StringTable.GetString2(183460);
            this.confirm.TextColor = System.Drawing.Color.White;
            this.confirm.DisabledTextColor = System.Drawing.Color.Gray;
            this.confirm.HoverTextColor = System.Drawing.Color.White;
            this.confirm.Click += new System.EventHandler(this.editor_Confirm);
            // 
            // checkbox_SaveSettings
            // 
            this.checkbox_SaveSettings.AutoSize = true;
            this.checkbox_SaveSettings.BackColor = System.Drawing.Color.Transparent;
            this.checkbox_SaveSettings.BindData = null;
            this.checkbox_SaveSettings.BRectangle = true;
            this.checkbox_SaveSettings.Checked = true;
            this.checkbox_SaveSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkbox_SaveSettings.Font = new System.Drawing.Font(StringTable.GetString2(56636), 9F);
            this.checkbox_SaveSettings.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.checkbox_SaveSettings.Location = new System.Drawing.Point(110, 364);
            this.checkbox_SaveSettings.Name = StringTable.GetString2(379634);
            this.checkbox_SaveSettings.Size = new System.Drawing.Size(75, 21);
            this.checkbox_SaveSettings.TabIndex = 38;
            this.checkbox_SaveSettings.Text = StringTable.GetString2(379662);
            this.checkbox_SaveSettings.UseVisualStyleBackColor = false;
            // 
            // RulerSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(182708))));
            this.ButtonTopMargin = 4;
            this.ClientSize = new System.Drawing.Size(302, 409);
            this.Controls.Add(this.confirm);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.checkbox_SaveSettings);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = StringTable.GetString2(406724);
            this.Text = StringTable.GetString2(406768);
            this.Controls.SetChildIndex(this.checkbox_SaveSettings, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.confirm, 0);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.confirm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
