using System;
using System.Collections.Generic;
using System.Management;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Security.Cryptography;
using ApiClient;
using Newtonsoft.Json;
using RemoteConfig;
using MachineId;

namespace FeedbackForm
{
    internal class FeedbackForm2 : App.Common.TitleBarForm
    {
        private App.TextInput.PlaceholderTextBox word;
        private System.Windows.Forms.PictureBox pictureBox1;
        private App.Controls.RoundedButton buttonOK;
        private App.Layout.DesignPanel panel1;

        public FeedbackForm2()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackForm2));
            this.panel1 = new App.Layout.DesignPanel();
            this.word = new App.TextInput.PlaceholderTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonOK = new App.Controls.RoundedButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOK)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.DrawBottomLine = true;
            this.panel1.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.panel1.DrawLeftLine = false;
            this.panel1.DrawRightLine = false;
            this.panel1.DrawTopLine = false;
            this.panel1.ShowBorder = true;
            this.panel1.BorderWidth = 2;
            this.panel1.Controls.Add(this.word);
            this.panel1.Location = new System.Drawing.Point(56, 54);
            this.panel1.Margin = new System.Windows.Forms.Padding(1);
            this.panel1.Name = "panel1";
            this.panel1.BottomBorderOffset = 0;
            this.panel1.RightBorderOffset = 0;
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(435, 34);
            this.panel1.TabIndex = 31;
            // 
            // word
            // 
            this.word.AcceptsReturn = true;
            this.word.BackColor = System.Drawing.Color.White;
            this.word.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.word.PlaceholderText = "请输入验证码";
            this.word.PlaceholderColor = System.Drawing.Color.Silver;
            this.word.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.word.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.word.Location = new System.Drawing.Point(6, 7);
            this.word.Margin = new System.Windows.Forms.Padding(0);
            this.word.Name = "word";
            this.word.ShowBorder = false;
            this.word.Size = new System.Drawing.Size(417, 20);
            this.word.TabIndex = 1;
            this.word.CenterVertically = true;
            this.word.AllowNewLine = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = App.Images.ImageResources2.LoadImage25();
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(21, 58);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 25);
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.AutoSize = false;
            this.buttonOK.BackColor = System.Drawing.Color.White;
            this.buttonOK.BorderColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.buttonOK.HoverBorderColor = System.Drawing.Color.FromArgb(232, 112, 92);
            this.buttonOK.PressedBorderColor = System.Drawing.Color.FromArgb(210, 88, 68);
            this.buttonOK.BorderWidth = 1;
            this.buttonOK.FillColor = System.Drawing.Color.FromArgb(235, 94, 71);
            this.buttonOK.ButtonFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.DisabledColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.buttonOK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.HoverColor = System.Drawing.Color.FromArgb(232, 112, 92);
            this.buttonOK.Location = new System.Drawing.Point(495, 55);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.PressedColor = System.Drawing.Color.FromArgb(210, 88, 68);
            this.buttonOK.Radius = 2;
            this.buttonOK.ShowBorder = false;
            this.buttonOK.Size = new System.Drawing.Size(101, 30);
            this.buttonOK.TabIndex = 44;
            this.buttonOK.TabStop = false;
            this.buttonOK.Text = "确定";
            this.buttonOK.TextColor = System.Drawing.Color.White;
            this.buttonOK.DisabledTextColor = System.Drawing.Color.Gray;
            this.buttonOK.HoverTextColor = System.Drawing.Color.White;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FeedbackForm2
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(607, 109);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FeedbackForm2";
            this.Text = "登录验证";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOK)).EndInit();
            this.ResumeLayout(false);
        }

        void buttonOK_Click(object sender, System.EventArgs e)
        {
            if (word.Text == "")
            {
                Dialogs3.MessageDisplay.Show2("请填写登录验证码！", this, "登录提示", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "复制", "返回", -1, false, "复制", false, Dialogs3.MessageDisplay.MessageIcon.Info, "", false);
                return;
            }

            buttonOK.Text = "请稍后...";

            UpdateService.UpdateManager manager = UpdateService.UpdateManager.GetInstance();
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(UpdateService.UpdateManager.GetInstance().ClientId))
            {
                parameters.Add("ph_sys", UpdateService.UpdateManager.GetInstance().ClientId);
            }
            // The machine id is computed only once and then reused from the manager on later
            // clicks.
            if (manager.GetInstallerArgs() == "")
            {
                manager.SetInstallerArgs(HardwareIdentifier.GetMachineId());
            }
            parameters.Add("ts", manager.GetInstallerArgs());
            parameters.Add("code", word.Text);
            if (!string.IsNullOrEmpty(manager.CurrentVersion))
            {
                parameters.Add("version", manager.CurrentVersion);
            }
            // The request times out after 5000 ms; a null result means no reply, and the button
            // then keeps its "请稍后..." text.
            dynamic NetDataApp = RequestHelper.PostSignedParams(SettingsLoader.GetAcceptText(), parameters, null, 5000, "", System.Text.Encoding.UTF8, null, true, true, true);
            if (NetDataApp != null)
            {
                Stream stream = NetDataApp.Stream();
                if (stream != null)
                {
                    // The reply body is decoded as GB2312, not UTF-8, even though the request is
                    // sent as UTF-8.
                    StreamReader streamReader = new StreamReader(stream, System.Text.Encoding.GetEncoding("GB2312"));
                    string s1 = streamReader.ReadToEnd();
                    Dictionary<string, object> jdata = JsonConvert.DeserializeObject<Dictionary<string, object>>(s1);

                    int msgTag = 0;
                    // The reply must carry both "msg" and "code" keys; a missing key throws from
                    // the dictionary indexer.
                    string msgText = jdata["msg"].ToString();
                    // Only a code that parses to the integer 200 counts as success; any other
                    // value, or text that isn't a number, takes the failure branch.
                    if (int.TryParse(jdata["code"].ToString(), out msgTag) && msgTag == 200)
                    {
                        Dialogs3.MessageDisplay.Show2(msgText, this, "登录提示", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "复制", "返回", -1, false, "复制", false, Dialogs3.MessageDisplay.MessageIcon.Info, "", false);

                        // Signals the host window with message 5120 before the dialog closes.
                        NativeAccessibility.NativeMethods.SendMessage(App.Animation.Shared.AnimationStore.CurrentAnimation.AppHandle, 5120, 0, 0);
                        buttonExit_Click(this, System.EventArgs.Empty);
                    }
                    else
                    {
                        Dialogs3.MessageDisplay.Show2(msgText, this, "登录提示", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "复制", "返回", -1, false, "复制", false, Dialogs3.MessageDisplay.MessageIcon.Info, "", false);
                        // Restores the button caption so the user can try again.
                        buttonOK.Text = "确定";
                    }
                }
                ((System.IDisposable)NetDataApp).Dispose();
                if (stream != null)
                    stream.Close();
            }
        }
    }
}
