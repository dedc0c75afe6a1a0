using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dialogs3
{
    /// <summary>
    /// The add-in's message box. Show2 shows a modal message with an OK button, an optional Cancel
    /// button, an optional extra button and an optional "do not ask again" box; Create/CreateDialog
    /// build the same window for use as a non-modal progress tip (ShowTip/ShowNonModal, SetMessage,
    /// CloseDialog). The prompt kind (MessageButtons) is the key under which a "do not ask again"
    /// choice is kept in TipStates and saved to the registry.
    /// </summary>
    public class MessageDisplay : Form
    {
        /// <summary>Kind of prompt; also the key of its remembered "do not ask again" state.</summary>
        public enum MessageButtons
        {
            OK = 0,
            Ok,
            None,
            Hand,
            yes,
            INFORMATION,
            SyvoMex_BtnOK,
            FATAL,
            btnOk,
            Notification_Error,
            Information,
            current,
            OFFICE2010,
            MessageBoxExTypeOK,
            btnSURE_CANCEL,
            _1_DeepGreen,
            YesNoCancel,
            UP,
            LocalMoreChromeColor,
            LocalMonoChromeColor,
            ArrangeTip,
            ADD_ANIMATION,
            Type_String,
            TipSuccess,
            OkOnlyButton,
            OkOnly,
            OkDoNotShowAgain,
            OkCancel,
            OKCancel,
            Normal,
            Info1B,
            ExceptionLogin,
            DLG_BUTTON_OK,
            Button1,
            AutoClose,
            AbortRetryIgnore
        }

        /// <summary>Picture shown beside the message.</summary>
        public enum MessageIcon
        {
            Information = 0,
            Warning,
            Error,
            Default,
            Tip,
            Info,
            Notice,
            IMAGE,
            SyvoMex_Resolve,
            Slide_1,
            None,
            MiddleCenter,
            _1_ico,
            Question,
            NumberInput,
            Choice_AA001,
            show_time_very_10,
            _11_Orange,
            TopMost,
            TARGET_PARAGARPOINT,
            Permission,
            POINT11,
            Open,
            NotifyPopup,
            CustomAnimation,
            Blue,
            Utility,
            Success,
            Normal,
            NoError,
            NoAction,
            Middle,
            GENERIC_16,
            Empty,
            CommonSquareInfo,
            Asterisk,
            弄不动
        }

        /// <summary>
        /// "Do not ask again" states by prompt kind: true means the prompt is no longer shown.
        /// Filled at start-up from the registry ("kind,bool|kind,bool").
        /// </summary>
        public static Dictionary<MessageButtons, bool> TipStates = new Dictionary<MessageButtons, bool>();

        private static readonly Dictionary<MessageButtons, DialogResult> rememberedResults = new Dictionary<MessageButtons, DialogResult>();

        private readonly MessageButtons kind;
        private readonly Label messageLabel;
        private readonly Label tipLabel;
        private readonly PictureBox iconBox;
        private readonly FlowLayoutPanel buttonPanel;
        private readonly CheckBox noMoreCheckBox;
        private readonly bool fitText;

        private MessageDisplay(string text, string caption, MessageButtons buttons, bool bVisibleFormButtons, bool bChangeFormMinSize, string okText, string cancelText, int width, bool showno, string noText, bool showtip, MessageIcon icon, string tipText, bool topMost)
        {
            this.kind = buttons;
            this.fitText = bChangeFormMinSize;
            this.Text = string.IsNullOrEmpty(caption) ? Application.ProductName : caption;
            this.Font = SystemFonts.MessageBoxFont;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.TopMost = topMost;
            this.Padding = new Padding(12);

            Icon sysIcon = GetSystemIcon(icon);
            this.iconBox = new PictureBox
            {
                Size = new Size(32, 32),
                Location = new Point(16, 16),
                SizeMode = PictureBoxSizeMode.CenterImage,
                Image = sysIcon == null ? null : sysIcon.ToBitmap(),
                Visible = sysIcon != null
            };
            this.messageLabel = new Label
            {
                AutoSize = false,
                Location = new Point(sysIcon != null ? 60 : 16, 16),
                Text = text ?? string.Empty
            };
            this.tipLabel = new Label
            {
                AutoSize = false,
                ForeColor = SystemColors.GrayText,
                Text = tipText ?? string.Empty,
                Visible = !string.IsNullOrEmpty(tipText)
            };
            this.noMoreCheckBox = new CheckBox
            {
                AutoSize = true,
                Text = "Do not show again",
                Visible = showno
            };
            this.buttonPanel = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.RightToLeft,
                AutoSize = true,
                WrapContents = false
            };

            // Right-to-left flow: the first button added stands at the right.
            if (bVisibleFormButtons && !string.IsNullOrEmpty(cancelText))
            {
                this.buttonPanel.Controls.Add(MakeButton(cancelText, DialogResult.Cancel));
            }
            if (showtip && !string.IsNullOrEmpty(noText))
            {
                this.buttonPanel.Controls.Add(MakeButton(noText, DialogResult.Yes));
            }
            Button okButton = MakeButton(string.IsNullOrEmpty(okText) ? "OK" : okText, DialogResult.OK);
            this.buttonPanel.Controls.Add(okButton);
            this.AcceptButton = okButton;
            this.CancelButton = okButton;
            foreach (Control c in this.buttonPanel.Controls)
            {
                if (c is Button b && b.DialogResult == DialogResult.Cancel)
                {
                    this.CancelButton = b;
                }
            }

            this.Controls.Add(this.iconBox);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.tipLabel);
            this.Controls.Add(this.noMoreCheckBox);
            this.Controls.Add(this.buttonPanel);
            this.LayoutContent(width);
        }

        private static Button MakeButton(string text, DialogResult result)
        {
            Button button = new Button
            {
                Text = text,
                DialogResult = result,
                AutoSize = true,
                MinimumSize = new Size(80, 26),
                Margin = new Padding(6, 0, 0, 0)
            };
            return button;
        }

        private static Icon GetSystemIcon(MessageIcon icon)
        {
            switch (icon)
            {
                case MessageIcon.None:
                case MessageIcon.Empty:
                case MessageIcon.NoAction:
                case MessageIcon.show_time_very_10:
                case MessageIcon.POINT11:
                    return null;
                case MessageIcon.Warning:
                case MessageIcon.Notice:
                case MessageIcon.Permission:
                    return SystemIcons.Warning;
                case MessageIcon.Error:
                    return SystemIcons.Error;
                case MessageIcon.Question:
                case MessageIcon.Choice_AA001:
                case MessageIcon.NumberInput:
                    return SystemIcons.Question;
                case MessageIcon.Asterisk:
                    return SystemIcons.Asterisk;
                default:
                    return SystemIcons.Information;
            }
        }

        private void LayoutContent(int width)
        {
            int textLeft = this.messageLabel.Left;
            int clientWidth = width > 0 ? width : 380;
            int textWidth = Math.Max(120, clientWidth - textLeft - 16);
            Size textSize = TextRenderer.MeasureText(this.messageLabel.Text, this.Font, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak);
            if (this.fitText && width <= 0 && textSize.Width >= textWidth)
            {
                // Long messages widen the window up to a limit before wrapping further.
                textWidth = Math.Min(640, textSize.Width + 8);
                clientWidth = textLeft + textWidth + 16;
                textSize = TextRenderer.MeasureText(this.messageLabel.Text, this.Font, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak);
            }
            int textHeight = Math.Max(32, textSize.Height + 4);
            if (!this.fitText)
            {
                textHeight = Math.Min(textHeight, 240);
            }
            this.messageLabel.Size = new Size(textWidth, textHeight);
            int y = this.messageLabel.Bottom + 10;
            if (this.tipLabel.Visible)
            {
                Size tipSize = TextRenderer.MeasureText(this.tipLabel.Text, this.Font, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak);
                this.tipLabel.Location = new Point(textLeft, y);
                this.tipLabel.Size = new Size(textWidth, tipSize.Height + 4);
                y = this.tipLabel.Bottom + 10;
            }
            Size buttonsSize = this.buttonPanel.PreferredSize;
            clientWidth = Math.Max(clientWidth, buttonsSize.Width + 32);
            if (this.noMoreCheckBox.Visible)
            {
                this.noMoreCheckBox.Location = new Point(16, y + 4);
            }
            this.buttonPanel.Location = new Point(clientWidth - buttonsSize.Width - 16, y);
            this.ClientSize = new Size(clientWidth, y + buttonsSize.Height + 16);
        }

        /// <summary>Replaces the message text and redraws the window at once.</summary>
        public void SetMessage(string text)
        {
            if (this.IsDisposed)
            {
                return;
            }
            this.messageLabel.Text = text ?? string.Empty;
            this.messageLabel.Refresh();
            Application.DoEvents();
        }

        /// <summary>Shows the window without blocking, e.g. as a progress tip.</summary>
        public void ShowTip()
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Show();
            this.Refresh();
            Application.DoEvents();
        }

        public void ShowNonModal()
        {
            this.ShowTip();
        }

        public void CloseDialog()
        {
            if (!this.IsDisposed)
            {
                this.Close();
                this.Dispose();
            }
        }

        public static MessageDisplay Create(string text, IWin32Window owner = null, string caption = "", MessageButtons buttons = MessageButtons.OK, bool bVisibleFormButtons = true, bool bChangeFormMinSize = true, string okText = "", string cancelText = "", int width = -1, bool showno = false, string noText = "", bool showtip = false, MessageIcon icon = MessageIcon.Information, string tipText = "", bool topMost = false)
        {
            MessageDisplay form = new MessageDisplay(text, caption, buttons, bVisibleFormButtons, bChangeFormMinSize, okText, cancelText, width, showno, noText, showtip, icon, tipText, topMost);
            if (owner is Form ownerForm && !ownerForm.IsDisposed)
            {
                form.Owner = ownerForm;
            }
            return form;
        }

        public static MessageDisplay CreateDialog(string text, IWin32Window owner = null, string caption = "", MessageButtons buttons = MessageButtons.OK, bool bVisibleFormButtons = true, bool bChangeFormMinSize = true, string okText = "", string cancelText = "", int width = -1, bool showno = false, string noText = "", bool showtip = false, MessageIcon icon = MessageIcon.Information, string tipText = "", bool topMost = false)
        {
            return Create(text, owner, caption, buttons, bVisibleFormButtons, bChangeFormMinSize, okText, cancelText, width, showno, noText, showtip, icon, tipText, topMost);
        }

        /// <summary>
        /// Shows the message modally and returns the button pressed: OK, Cancel, or Yes for the
        /// extra button. With showno a "do not show again" box is offered; once ticked, later
        /// prompts of the same kind return the remembered answer without showing.
        /// </summary>
        public static DialogResult Show2(string text, IWin32Window owner = null, string caption = "", MessageButtons buttons = MessageButtons.OK, bool bVisibleFormButtons = true, bool bChangeFormMinSize = true, string okText = "", string cancelText = "", int width = -1, bool showno = false, string noText = "", bool showtip = false, MessageIcon icon = MessageIcon.Information, string tipText = "", bool topMost = false)
        {
            if (showno && TipStates.TryGetValue(buttons, out bool suppressed) && suppressed)
            {
                return rememberedResults.TryGetValue(buttons, out DialogResult remembered) ? remembered : DialogResult.OK;
            }
            using (MessageDisplay form = Create(text, null, caption, buttons, bVisibleFormButtons, bChangeFormMinSize, okText, cancelText, width, showno, noText, showtip, icon, tipText, topMost))
            {
                IWin32Window parent = owner;
                if (parent == null)
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                }
                DialogResult result = parent != null ? form.ShowDialog(parent) : form.ShowDialog();
                if (showno && form.noMoreCheckBox.Checked)
                {
                    rememberedResults[buttons] = result;
                    UpdateTipState(buttons, true);
                }
                return result;
            }
        }

        /// <summary>Sets the "do not show again" state of a prompt kind and saves all states.</summary>
        public static void UpdateTipState(MessageButtons buttons, bool state)
        {
            TipStates[buttons] = state;
            SaveTipStates();
        }

        /// <summary>Records that the prompt of this kind has been dealt with, with the given state.</summary>
        public static void MarkHandled(MessageButtons buttons, bool state)
        {
            UpdateTipState(buttons, state);
        }

        private static void SaveTipStates()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<MessageButtons, bool> pair in TipStates)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append('|');
                    }
                    sb.Append((int)pair.Key).Append(',').Append(pair.Value);
                }
                // Same key and value that start-up reads the states back from.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Resources3.StringTable.GetString2(94354)))
                {
                    key.SetValue(Resources3.StringTable.GetString2(108158), sb.ToString());
                }
            }
            catch
            {
            }
        }
    }
}
