using System;
using System.Windows.Forms;

namespace PasswordPrompt
{
    /// <summary>
    /// Asks for one password. OK (or Enter in the box) closes it with DialogResult.OK and the typed
    /// text in Password; closing it any other way leaves DialogResult.Cancel. The caller sets the
    /// title through Text.
    /// </summary>
    internal class PasswordDialog : App.Common.TitleBarForm
    {
        private App.TextInput.PlaceholderTextBox passwordTextBox;
        private App.Controls.RoundedButton okButton;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PasswordDialog()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
            InitializeComponent();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>The text typed into the box.</summary>
        public string Password
        {
            get { return passwordTextBox.Text; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            passwordTextBox = new App.TextInput.PlaceholderTextBox();
            okButton = new App.Controls.RoundedButton();
            SuspendLayout();
            // 
            // passwordTextBox
            // 
            passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            passwordTextBox.PlaceholderText = Resources3.StringTable.GetString2(404970);
            passwordTextBox.PlaceholderColor = System.Drawing.Color.DarkGray;
            passwordTextBox.Font = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            passwordTextBox.ForeColor = System.Drawing.Color.DimGray;
            passwordTextBox.Location = new System.Drawing.Point(20, 50);
            passwordTextBox.Margin = new System.Windows.Forms.Padding(0);
            passwordTextBox.PasswordChar = '*';
            passwordTextBox.ShowBorder = true;
            passwordTextBox.Size = new System.Drawing.Size(220, 21);
            passwordTextBox.TabIndex = 0;
            passwordTextBox.AllowNewLine = false;
            passwordTextBox.AddEnterPressedHandler(new System.EventHandler(okButton_Click));
            // 
            // okButton
            // 
            okButton.AutoSize = false;
            okButton.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
            okButton.HoverBorderColor = System.Drawing.Color.FromArgb(255, 94, 71);
            okButton.PressedBorderColor = System.Drawing.Color.FromArgb(230, 70, 41);
            okButton.BorderWidth = 1;
            okButton.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            okButton.ButtonFont = new System.Drawing.Font(Resources3.StringTable.GetString2(56636), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            okButton.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            okButton.ForeColor = System.Drawing.Color.White;
            okButton.HoverColor = System.Drawing.Color.FromArgb(255, 94, 71);
            okButton.Location = new System.Drawing.Point(157, 90);
            okButton.PressedColor = System.Drawing.Color.FromArgb(230, 70, 41);
            okButton.Radius = 2;
            okButton.ShowBorder = false;
            okButton.Size = new System.Drawing.Size(83, 30);
            okButton.TabIndex = 1;
            okButton.TabStop = false;
            okButton.Text = Resources3.StringTable.GetString2(181724);
            okButton.TextColor = System.Drawing.Color.White;
            okButton.HoverTextColor = System.Drawing.Color.White;
            okButton.Click += okButton_Click;
            // 
            // PasswordDialog
            // 
            ClientSize = new System.Drawing.Size(260, 135);
            Controls.Add(passwordTextBox);
            Controls.Add(okButton);
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
