/*
 * Shows and edits two groups of settings held on the shared ShapePastePreferences instance: a
 * protection level stored as a bitmask, and the password options. Nine check boxes each stand for
 * one bit of the mask, from 1 to 256. The constructor copies the stored values into the controls,
 * and okButton_Click writes them back, calls SaveSettings if asked to, and disposes the form.
 * Three CheckedChanged handlers keep the dependent controls enabled or masked to match their
 * source control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Windows.Forms;
using ShapePasteTools;
namespace Settings2
{
    internal class PasswordSettingsForm : App.Common.TitleBarForm
    {
        private System.ComponentModel.IContainer components;
        private App.Layout.DesignPanel contentPanel;
        private Labels.DefaultLabel protectionHeaderLabel;
        /// <summary>
        /// Each protectionFlagNCheckBox maps to bit N of the protection level; the number in the
        /// name is the bit value read in the constructor and OR-ed in okButton_Click.
        /// </summary>
        private SyvoMex.AnimCheckBox protectionFlag1CheckBox;
        /// <summary>
        /// Not loaded from preferences, so it opens checked every time, as InitializeComponent sets
        /// it.
        /// </summary>
        private SyvoMex.AnimCheckBox saveSettingsCheckBox;
        private SyvoMex.AnimCheckBox protectionFlag128CheckBox;
        private SyvoMex.AnimCheckBox protectionFlag256CheckBox;
        private SyvoMex.AnimCheckBox protectionFlag64CheckBox;
        private SyvoMex.AnimCheckBox protectionFlag16CheckBox;
        private SyvoMex.AnimCheckBox protectionFlag8CheckBox;
        private SyvoMex.AnimCheckBox protectionFlag2CheckBox;
        private App.Controls.RoundedButton okButton;
        private SyvoMex.AnimCheckBox protectionFlag32CheckBox;
        private Labels.DefaultLabel passwordHeaderLabel;
        private Labels.DefaultLabel groupLabel3;
        private Labels.DefaultLabel groupLabel2;
        private Labels.DefaultLabel groupLabel1;
        private SyvoMex.AnimCheckBox protectionFlag4CheckBox;
        private SyvoMex.AnimCheckBox usePasswordCheckBox;
        /// <summary>
        /// Holds the password text box, both radio buttons and the hide check box, so its Enabled
        /// state switches all four together.
        /// </summary>
        private System.Windows.Forms.Panel passwordPanel;
        private SyvoMex.QuickControl.AnimRadioButton askPasswordRadioButton;
        private SyvoMex.QuickControl.AnimRadioButton rememberPasswordRadioButton;
        private SyvoMex.AnimCheckBox hidePasswordCheckBox;
        private App.TextInput.PlaceholderTextBox passwordTextBox;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PasswordSettingsForm()
        {
            // Runs before any control is built or any preference is read.
            Bootstrap.StartupHelper.EnsureInitialized();
            InitializeComponent();
            // For example, a stored value of 37 (32 + 4 + 1) checks flag1, flag4 and flag32 and
            // clears the other six. Bits other than these nine are not shown, and okButton_Click
            // rebuilds the value from the nine boxes only.
            int a = ShapePasteTools.ShapePastePreferences.GetInstance().GetProtectionLevel();
            {
                protectionFlag1CheckBox.Checked = !((a & 1) == 0);
                protectionFlag128CheckBox.Checked = !((a & 128) == 0);
                protectionFlag256CheckBox.Checked = !((a & 256) == 0);
                protectionFlag4CheckBox.Checked = !((a & 4) == 0);
                protectionFlag64CheckBox.Checked = !((a & 64) == 0);
                protectionFlag16CheckBox.Checked = !((a & 16) == 0);
                protectionFlag8CheckBox.Checked = !((a & 8) == 0);
                protectionFlag2CheckBox.Checked = !((a & 2) == 0);
                protectionFlag32CheckBox.Checked = !((a & 32) == 0);
                usePasswordCheckBox.Checked = ShapePasteTools.ShapePastePreferences.GetInstance().GetUsePassword();
                rememberPasswordRadioButton.Checked = ShapePasteTools.ShapePastePreferences.GetInstance().GetRememberPassword();
                // Set as the complement so that exactly one option is on, whatever the designer
                // default was.
                askPasswordRadioButton.Checked = !rememberPasswordRadioButton.Checked;
                passwordTextBox.Text = ShapePasteTools.ShapePastePreferences.GetInstance().DefaultPassword;
                // Applies the dependent states directly instead of relying on CheckedChanged
                // having fired during the assignments above.
                passwordPanel.Enabled = usePasswordCheckBox.Checked;
                passwordTextBox.UseSystemPasswordChar = hidePasswordCheckBox.Checked;
                passwordTextBox.Enabled = rememberPasswordRadioButton.Checked;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void okButton_Click(object a, System.EventArgs b)
        {
            // Starts from 0 and ORs in one bit per checked box; for example, flag1, flag4 and
            // flag32 checked give 1 | 32 | 4 = 37. Each step reads the current value back first,
            // so the order of the blocks does not matter.
            ShapePasteTools.ShapePastePreferences.GetInstance().SetProtectionLevel(0);
            if (protectionFlag1CheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences c = (ShapePasteTools.ShapePastePreferences.GetInstance());
                c.SetProtectionLevel(c.GetProtectionLevel() | 1);
            }

            if (protectionFlag128CheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences d = (ShapePasteTools.ShapePastePreferences.GetInstance());
                d.SetProtectionLevel(d.GetProtectionLevel() | 128);
            }

            if (protectionFlag256CheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences e = (ShapePasteTools.ShapePastePreferences.GetInstance());
                e.SetProtectionLevel(e.GetProtectionLevel() | 256);
            }

            if (protectionFlag64CheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences f = (ShapePasteTools.ShapePastePreferences.GetInstance());
                f.SetProtectionLevel(f.GetProtectionLevel() | 64);
            }

            if (protectionFlag16CheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences g = (ShapePasteTools.ShapePastePreferences.GetInstance());
                g.SetProtectionLevel(g.GetProtectionLevel() | 16);
            }

            if (protectionFlag8CheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences h = (ShapePasteTools.ShapePastePreferences.GetInstance());
                h.SetProtectionLevel(h.GetProtectionLevel() | 8);
            }

            if (protectionFlag2CheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences i = (ShapePasteTools.ShapePastePreferences.GetInstance());
                i.SetProtectionLevel(i.GetProtectionLevel() | 2);
            }

            if (protectionFlag32CheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences j = (ShapePasteTools.ShapePastePreferences.GetInstance());
                j.SetProtectionLevel(j.GetProtectionLevel() | 32);
            }

            if (protectionFlag4CheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences l = (ShapePasteTools.ShapePastePreferences.GetInstance());
                l.SetProtectionLevel(l.GetProtectionLevel() | 4);
            }

            ShapePasteTools.ShapePastePreferences.GetInstance().SetUsePassword(usePasswordCheckBox.Checked);
            ShapePasteTools.ShapePastePreferences.GetInstance().SetRememberPassword(rememberPasswordRadioButton.Checked);
            // When "ask" is chosen, DefaultPassword is left as it was rather than cleared.
            if (rememberPasswordRadioButton.Checked)
            {
                ShapePasteTools.ShapePastePreferences.GetInstance().DefaultPassword = passwordTextBox.Text;
            }

            // When unchecked, the values above stay set on the shared instance but SaveSettings is
            // not called.
            if (saveSettingsCheckBox.Checked)
            {
                ShapePasteTools.ShapePastePreferences.GetInstance().SaveSettings();
            }

            // Dispose() reaches the Dispose(bool) override below with true, which releases
            // components and the form's window.
            base.Dispose();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void usePasswordCheckBox_CheckedChanged(object a, System.EventArgs b)
        {
            // Disabling the panel also disables every child control in it, including the password
            // text box, whatever state rememberPasswordRadioButton sets.
            passwordPanel.Enabled = usePasswordCheckBox.Checked;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void hidePasswordCheckBox_CheckedChanged(object a, System.EventArgs b)
        {
            // Masks the typed password with the system character while checked.
            passwordTextBox.UseSystemPasswordChar = hidePasswordCheckBox.Checked;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void rememberPasswordRadioButton_CheckedChanged(object a, System.EventArgs b)
        {
            // This handler is also attached to askPasswordRadioButton, so a change on either
            // button leaves the text box enabled only when "remember" is selected.
            passwordTextBox.Enabled = rememberPasswordRadioButton.Checked;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool a)
        {
            // A value of true means an explicit Dispose call; only then are the components in the
            // container released.
            if (a && components != null)
            {
                components.Dispose();
            }

            base.Dispose(a);
        }
        /// <summary>
        /// Builds every control and sets usePassword, saveSettings and all nine flag boxes checked
        /// by default; the constructor then overwrites all of them except saveSettings. Names,
        /// captions and the font family come from numeric lookups in Resources3.StringTable. Layout
        /// is suspended until every property is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager a = new System.ComponentModel.ComponentResourceManager(typeof(Settings2.PasswordSettingsForm));
            contentPanel = new App.Layout.DesignPanel();
            groupLabel1 = new Labels.DefaultLabel();
            usePasswordCheckBox = new SyvoMex.AnimCheckBox();
            passwordPanel = new System.Windows.Forms.Panel();
            passwordTextBox = new App.TextInput.PlaceholderTextBox();
            askPasswordRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            rememberPasswordRadioButton = new SyvoMex.QuickControl.AnimRadioButton();
            hidePasswordCheckBox = new SyvoMex.AnimCheckBox();
            groupLabel3 = new Labels.DefaultLabel();
            groupLabel2 = new Labels.DefaultLabel();
            protectionFlag128CheckBox = new SyvoMex.AnimCheckBox();
            protectionFlag4CheckBox = new SyvoMex.AnimCheckBox();
            protectionFlag256CheckBox = new SyvoMex.AnimCheckBox();
            protectionFlag32CheckBox = new SyvoMex.AnimCheckBox();
            protectionFlag64CheckBox = new SyvoMex.AnimCheckBox();
            protectionFlag16CheckBox = new SyvoMex.AnimCheckBox();
            protectionFlag8CheckBox = new SyvoMex.AnimCheckBox();
            protectionFlag2CheckBox = new SyvoMex.AnimCheckBox();
            protectionFlag1CheckBox = new SyvoMex.AnimCheckBox();
            passwordHeaderLabel = new Labels.DefaultLabel();
            protectionHeaderLabel = new Labels.DefaultLabel();
            saveSettingsCheckBox = new SyvoMex.AnimCheckBox();
            okButton = new App.Controls.RoundedButton();
            contentPanel.SuspendLayout();
            passwordPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(okButton)).BeginInit();
            SuspendLayout();
            contentPanel.BackColor = System.Drawing.Color.White;
            contentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            contentPanel.DrawBottomLine = true;
            contentPanel.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            contentPanel.DrawLeftLine = false;
            contentPanel.DrawRightLine = false;
            contentPanel.DrawTopLine = false;
            contentPanel.ShowBorder = false;
            contentPanel.BorderWidth = 2;
            contentPanel.Controls.Add(usePasswordCheckBox);
            contentPanel.Controls.Add(groupLabel1);
            contentPanel.Controls.Add(passwordPanel);
            contentPanel.Controls.Add(groupLabel3);
            contentPanel.Controls.Add(groupLabel2);
            contentPanel.Controls.Add(protectionFlag128CheckBox);
            contentPanel.Controls.Add(protectionFlag4CheckBox);
            contentPanel.Controls.Add(protectionFlag256CheckBox);
            contentPanel.Controls.Add(protectionFlag32CheckBox);
            contentPanel.Controls.Add(protectionFlag64CheckBox);
            contentPanel.Controls.Add(protectionFlag16CheckBox);
            contentPanel.Controls.Add(protectionFlag8CheckBox);
            contentPanel.Controls.Add(protectionFlag2CheckBox);
            contentPanel.Controls.Add(protectionFlag1CheckBox);
            contentPanel.Controls.Add(passwordHeaderLabel);
            contentPanel.Controls.Add(protectionHeaderLabel);
            contentPanel.Location = new System.Drawing.Point(12, 46);
            contentPanel.Name = Resources3.StringTable.GetString2(146706);
            contentPanel.RightBorderOffset = 0;
            contentPanel.Size = new System.Drawing.Size(303, 293);
            contentPanel.TabIndex = 30;
            groupLabel1.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            groupLabel1.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
            groupLabel1.Location = new System.Drawing.Point(15, 33);
            groupLabel1.Name = Resources3.StringTable.GetString2(150068);
            groupLabel1.Size = new System.Drawing.Size(51, 17);
            groupLabel1.TabIndex = 80;
            groupLabel1.Text = Resources3.StringTable.GetString2(404902);
            usePasswordCheckBox.AutoSize = true;
            usePasswordCheckBox.BackColor = System.Drawing.Color.Transparent;
            usePasswordCheckBox.BindData = null;
            usePasswordCheckBox.BRectangle = true;
            usePasswordCheckBox.Checked = true;
            usePasswordCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            usePasswordCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            usePasswordCheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            usePasswordCheckBox.Location = new System.Drawing.Point(14, 213);
            usePasswordCheckBox.Name = Resources3.StringTable.GetString2(404916);
            usePasswordCheckBox.Size = new System.Drawing.Size(99, 21);
            usePasswordCheckBox.TabIndex = 39;
            usePasswordCheckBox.Text = Resources3.StringTable.GetString2(404954);
            usePasswordCheckBox.UseVisualStyleBackColor = false;
            usePasswordCheckBox.CheckedChanged += usePasswordCheckBox_CheckedChanged;
            passwordPanel.Controls.Add(passwordTextBox);
            passwordPanel.Controls.Add(askPasswordRadioButton);
            passwordPanel.Controls.Add(rememberPasswordRadioButton);
            passwordPanel.Controls.Add(hidePasswordCheckBox);
            passwordPanel.Location = new System.Drawing.Point(14, 235);
            passwordPanel.Margin = new System.Windows.Forms.Padding(0);
            passwordPanel.Name = Resources3.StringTable.GetString2(133030);
            passwordPanel.Size = new System.Drawing.Size(284, 52);
            passwordPanel.TabIndex = 90;
            passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            passwordTextBox.PlaceholderText = Resources3.StringTable.GetString2(404970);
            passwordTextBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            passwordTextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            passwordTextBox.ForeColor = System.Drawing.Color.DimGray;
            passwordTextBox.Location = new System.Drawing.Point(97, 4);
            passwordTextBox.Margin = new System.Windows.Forms.Padding(0);
            passwordTextBox.Multiline = false;
            passwordTextBox.Name = Resources3.StringTable.GetString2(404988);
            passwordTextBox.PasswordChar = '\0';
            passwordTextBox.ShowBorder = true;
            passwordTextBox.Size = new System.Drawing.Size(123, 21);
            passwordTextBox.TabIndex = 89;
            passwordTextBox.Text = Resources3.StringTable.GetString2(405018);
            passwordTextBox.AllowNewLine = true;
            askPasswordRadioButton.BackColor = System.Drawing.Color.Transparent;
            askPasswordRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
            askPasswordRadioButton.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            askPasswordRadioButton.Location = new System.Drawing.Point(2, 32);
            askPasswordRadioButton.Name = Resources3.StringTable.GetString2(405032);
            askPasswordRadioButton.Size = new System.Drawing.Size(78, 18);
            askPasswordRadioButton.TabIndex = 87;
            askPasswordRadioButton.Text = Resources3.StringTable.GetString2(405058);
            askPasswordRadioButton.UseVisualStyleBackColor = true;
            askPasswordRadioButton.CheckedChanged += rememberPasswordRadioButton_CheckedChanged;
            {
                rememberPasswordRadioButton.AutoSize = true;
                rememberPasswordRadioButton.BackColor = System.Drawing.Color.Transparent;
                rememberPasswordRadioButton.Checked = true;
                rememberPasswordRadioButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                rememberPasswordRadioButton.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                rememberPasswordRadioButton.Location = new System.Drawing.Point(2, 3);
                rememberPasswordRadioButton.Name = Resources3.StringTable.GetString2(405070);
                rememberPasswordRadioButton.Size = new System.Drawing.Size(98, 21);
                rememberPasswordRadioButton.TabIndex = 88;
                rememberPasswordRadioButton.TabStop = true;
                rememberPasswordRadioButton.Text = Resources3.StringTable.GetString2(405098);
                rememberPasswordRadioButton.UseVisualStyleBackColor = true;
                rememberPasswordRadioButton.CheckedChanged += rememberPasswordRadioButton_CheckedChanged;
                hidePasswordCheckBox.AutoSize = true;
                hidePasswordCheckBox.BackColor = System.Drawing.Color.Transparent;
                hidePasswordCheckBox.BindData = null;
                hidePasswordCheckBox.BRectangle = true;
                hidePasswordCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                hidePasswordCheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                hidePasswordCheckBox.Location = new System.Drawing.Point(227, 4);
                hidePasswordCheckBox.Name = Resources3.StringTable.GetString2(405114);
                hidePasswordCheckBox.Size = new System.Drawing.Size(51, 21);
                hidePasswordCheckBox.TabIndex = 39;
                hidePasswordCheckBox.Text = Resources3.StringTable.GetString2(405146);
                hidePasswordCheckBox.UseVisualStyleBackColor = false;
                hidePasswordCheckBox.CheckedChanged += hidePasswordCheckBox_CheckedChanged;
                groupLabel3.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                groupLabel3.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
                groupLabel3.Location = new System.Drawing.Point(15, 154);
                groupLabel3.Name = Resources3.StringTable.GetString2(132726);
                groupLabel3.Size = new System.Drawing.Size(51, 17);
                groupLabel3.TabIndex = 80;
                groupLabel3.Text = Resources3.StringTable.GetString2(405154);
                groupLabel2.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                groupLabel2.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
                groupLabel2.Location = new System.Drawing.Point(15, 98);
                groupLabel2.Name = Resources3.StringTable.GetString2(142686);
                groupLabel2.Size = new System.Drawing.Size(51, 17);
                groupLabel2.TabIndex = 80;
                groupLabel2.Text = Resources3.StringTable.GetString2(405168);
                protectionFlag128CheckBox.AutoSize = true;
                protectionFlag128CheckBox.BackColor = System.Drawing.Color.Transparent;
                protectionFlag128CheckBox.BindData = null;
                protectionFlag128CheckBox.BRectangle = true;
                protectionFlag128CheckBox.Checked = true;
                protectionFlag128CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                protectionFlag128CheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                protectionFlag128CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                protectionFlag128CheckBox.Location = new System.Drawing.Point(173, 60);
                protectionFlag128CheckBox.Name = Resources3.StringTable.GetString2(405182);
                protectionFlag128CheckBox.Size = new System.Drawing.Size(75, 21);
                protectionFlag128CheckBox.TabIndex = 39;
                protectionFlag128CheckBox.Text = Resources3.StringTable.GetString2(405200);
                protectionFlag128CheckBox.UseVisualStyleBackColor = false;
                protectionFlag4CheckBox.AutoSize = true;
                protectionFlag4CheckBox.BackColor = System.Drawing.Color.Transparent;
                protectionFlag4CheckBox.BindData = null;
                protectionFlag4CheckBox.BRectangle = true;
                protectionFlag4CheckBox.Checked = true;
                protectionFlag4CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                protectionFlag4CheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                protectionFlag4CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                protectionFlag4CheckBox.Location = new System.Drawing.Point(69, 96);
                protectionFlag4CheckBox.Name = Resources3.StringTable.GetString2(405212);
                protectionFlag4CheckBox.Size = new System.Drawing.Size(99, 21);
                protectionFlag4CheckBox.TabIndex = 39;
                protectionFlag4CheckBox.Text = Resources3.StringTable.GetString2(405242);
                protectionFlag4CheckBox.UseVisualStyleBackColor = false;
                protectionFlag256CheckBox.AutoSize = true;
                protectionFlag256CheckBox.BackColor = System.Drawing.Color.Transparent;
                protectionFlag256CheckBox.BindData = null;
                protectionFlag256CheckBox.BRectangle = true;
                protectionFlag256CheckBox.Checked = true;
                protectionFlag256CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                protectionFlag256CheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                protectionFlag256CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                protectionFlag256CheckBox.Location = new System.Drawing.Point(173, 98);
                protectionFlag256CheckBox.Name = Resources3.StringTable.GetString2(405258);
                protectionFlag256CheckBox.Size = new System.Drawing.Size(99, 21);
                protectionFlag256CheckBox.TabIndex = 39;
                protectionFlag256CheckBox.Text = Resources3.StringTable.GetString2(405286);
                protectionFlag256CheckBox.UseVisualStyleBackColor = false;
                protectionFlag32CheckBox.AutoSize = true;
                protectionFlag32CheckBox.BackColor = System.Drawing.Color.Transparent;
                protectionFlag32CheckBox.BindData = null;
                protectionFlag32CheckBox.BRectangle = true;
                protectionFlag32CheckBox.Checked = true;
                protectionFlag32CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                protectionFlag32CheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                protectionFlag32CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                protectionFlag32CheckBox.Location = new System.Drawing.Point(69, 33);
                protectionFlag32CheckBox.Name = Resources3.StringTable.GetString2(405302);
                protectionFlag32CheckBox.Size = new System.Drawing.Size(75, 21);
                protectionFlag32CheckBox.TabIndex = 39;
                protectionFlag32CheckBox.Text = Resources3.StringTable.GetString2(405326);
                protectionFlag32CheckBox.UseVisualStyleBackColor = false;
                protectionFlag64CheckBox.AutoSize = true;
                protectionFlag64CheckBox.BackColor = System.Drawing.Color.Transparent;
                protectionFlag64CheckBox.BindData = null;
                protectionFlag64CheckBox.BRectangle = true;
                protectionFlag64CheckBox.Checked = true;
                protectionFlag64CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                protectionFlag64CheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                protectionFlag64CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                protectionFlag64CheckBox.Location = new System.Drawing.Point(69, 60);
                protectionFlag64CheckBox.Name = Resources3.StringTable.GetString2(405338);
                protectionFlag64CheckBox.Size = new System.Drawing.Size(75, 21);
                protectionFlag64CheckBox.TabIndex = 39;
                protectionFlag64CheckBox.Text = Resources3.StringTable.GetString2(405358);
                protectionFlag64CheckBox.UseVisualStyleBackColor = false;
                protectionFlag16CheckBox.AutoSize = true;
                protectionFlag16CheckBox.BackColor = System.Drawing.Color.Transparent;
                protectionFlag16CheckBox.BindData = null;
                protectionFlag16CheckBox.BRectangle = true;
                protectionFlag16CheckBox.Checked = true;
                protectionFlag16CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                protectionFlag16CheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                protectionFlag16CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                protectionFlag16CheckBox.Location = new System.Drawing.Point(69, 122);
                protectionFlag16CheckBox.Name = Resources3.StringTable.GetString2(405370);
                protectionFlag16CheckBox.Size = new System.Drawing.Size(75, 21);
                protectionFlag16CheckBox.TabIndex = 39;
                protectionFlag16CheckBox.Text = Resources3.StringTable.GetString2(405392);
                protectionFlag16CheckBox.UseVisualStyleBackColor = false;
                protectionFlag8CheckBox.AutoSize = true;
                protectionFlag8CheckBox.BackColor = System.Drawing.Color.Transparent;
                protectionFlag8CheckBox.BindData = null;
                protectionFlag8CheckBox.BRectangle = true;
                protectionFlag8CheckBox.Checked = true;
                protectionFlag8CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                protectionFlag8CheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                protectionFlag8CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                protectionFlag8CheckBox.Location = new System.Drawing.Point(69, 152);
                protectionFlag8CheckBox.Name = Resources3.StringTable.GetString2(405404);
                protectionFlag8CheckBox.Size = new System.Drawing.Size(123, 21);
                protectionFlag8CheckBox.TabIndex = 39;
                protectionFlag8CheckBox.Text = Resources3.StringTable.GetString2(405428);
                protectionFlag8CheckBox.UseVisualStyleBackColor = false;
                protectionFlag2CheckBox.AutoSize = true;
                protectionFlag2CheckBox.BackColor = System.Drawing.Color.Transparent;
                protectionFlag2CheckBox.BindData = null;
                protectionFlag2CheckBox.BRectangle = true;
                protectionFlag2CheckBox.Checked = true;
                protectionFlag2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                protectionFlag2CheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                protectionFlag2CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                protectionFlag2CheckBox.Location = new System.Drawing.Point(173, 123);
                protectionFlag2CheckBox.Name = Resources3.StringTable.GetString2(405448);
                protectionFlag2CheckBox.Size = new System.Drawing.Size(75, 21);
                protectionFlag2CheckBox.TabIndex = 39;
                protectionFlag2CheckBox.Text = Resources3.StringTable.GetString2(405476);
                protectionFlag2CheckBox.UseVisualStyleBackColor = false;
                protectionFlag1CheckBox.AutoSize = true;
                protectionFlag1CheckBox.BackColor = System.Drawing.Color.Transparent;
                protectionFlag1CheckBox.BindData = null;
                protectionFlag1CheckBox.BRectangle = true;
                protectionFlag1CheckBox.Checked = true;
                protectionFlag1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                protectionFlag1CheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                protectionFlag1CheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                protectionFlag1CheckBox.Location = new System.Drawing.Point(173, 34);
                protectionFlag1CheckBox.Name = Resources3.StringTable.GetString2(405488);
                protectionFlag1CheckBox.Size = new System.Drawing.Size(87, 21);
                protectionFlag1CheckBox.TabIndex = 39;
                protectionFlag1CheckBox.Text = Resources3.StringTable.GetString2(397508);
                protectionFlag1CheckBox.UseVisualStyleBackColor = false;
                passwordHeaderLabel.BackColor = System.Drawing.Color.Transparent;
                passwordHeaderLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                passwordHeaderLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                passwordHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
                passwordHeaderLabel.Location = new System.Drawing.Point(2, 190);
                passwordHeaderLabel.Margin = new System.Windows.Forms.Padding(0);
                passwordHeaderLabel.Name = Resources3.StringTable.GetString2(142720);
                passwordHeaderLabel.Size = new System.Drawing.Size(65, 20);
                passwordHeaderLabel.TabIndex = 34;
                passwordHeaderLabel.Text = Resources3.StringTable.GetString2(405512);
                protectionHeaderLabel.BackColor = System.Drawing.Color.Transparent;
                protectionHeaderLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                protectionHeaderLabel.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                protectionHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
                protectionHeaderLabel.Location = new System.Drawing.Point(2, 4);
                protectionHeaderLabel.Margin = new System.Windows.Forms.Padding(0);
                protectionHeaderLabel.Name = Resources3.StringTable.GetString2(142652);
                protectionHeaderLabel.Size = new System.Drawing.Size(65, 20);
                protectionHeaderLabel.TabIndex = 34;
                protectionHeaderLabel.Text = Resources3.StringTable.GetString2(405524);
                saveSettingsCheckBox.AutoSize = true;
                saveSettingsCheckBox.BackColor = System.Drawing.Color.Transparent;
                saveSettingsCheckBox.BindData = null;
                saveSettingsCheckBox.BRectangle = true;
                saveSettingsCheckBox.Checked = true;
                saveSettingsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                saveSettingsCheckBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F);
                saveSettingsCheckBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
                saveSettingsCheckBox.Location = new System.Drawing.Point(147, 358);
                saveSettingsCheckBox.Name = Resources3.StringTable.GetString2(379634);
                saveSettingsCheckBox.Size = new System.Drawing.Size(75, 21);
                saveSettingsCheckBox.TabIndex = 29;
                saveSettingsCheckBox.Text = Resources3.StringTable.GetString2(230954);
                saveSettingsCheckBox.UseVisualStyleBackColor = false;
                okButton.AutoSize = false;
                okButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                okButton.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
                okButton.HoverBorderColor = System.Drawing.Color.FromArgb(255, 94, 71);
                okButton.PressedBorderColor = System.Drawing.Color.FromArgb(230, 70, 41);
                okButton.BorderWidth = 1;
                okButton.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
                okButton.ButtonFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                okButton.DialogResult = System.Windows.Forms.DialogResult.None;
                okButton.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
                okButton.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                okButton.ForeColor = System.Drawing.Color.White;
                okButton.HoverColor = System.Drawing.Color.FromArgb(255, 94, 71);
                okButton.Location = new System.Drawing.Point(222, 351);
                okButton.Name = Resources3.StringTable.GetString2(142986);
                okButton.PressedColor = System.Drawing.Color.FromArgb(230, 70, 41);
                okButton.Radius = 2;
                okButton.ShowBorder = false;
                okButton.Size = new System.Drawing.Size(83, 30);
                okButton.TabIndex = 31;
                okButton.TabStop = false;
                okButton.Text = Resources3.StringTable.GetString2(181724);
                okButton.TextColor = System.Drawing.Color.White;
                okButton.HoverTextColor = System.Drawing.Color.White;
                okButton.Click += okButton_Click;
                AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                BackgroundImage = ((System.Drawing.Image)(a.GetObject(Resources3.StringTable.GetString2(182708))));
                ClientSize = new System.Drawing.Size(326, 400);
                Controls.Add(okButton);
                Controls.Add(contentPanel);
                Controls.Add(saveSettingsCheckBox);
                Location = new System.Drawing.Point(0, 0);
                Name = Resources3.StringTable.GetString2(405536);
                Text = Resources3.StringTable.GetString2(330096);
                Controls.SetChildIndex(saveSettingsCheckBox, 0);
                Controls.SetChildIndex(contentPanel, 0);
                Controls.SetChildIndex(okButton, 0);
            }
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            passwordPanel.ResumeLayout(false);
            passwordPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(okButton)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
