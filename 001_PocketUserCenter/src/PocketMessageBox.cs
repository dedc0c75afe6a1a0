using System.Windows.Forms;

namespace PocketUserCenter
{
    /// <summary>Message box of the download center.</summary>
    class PocketMessageBox
    {
        /// <summary>Kind of message: MSG_No for a failure, MSG_Yes for a success, MSG_Info for a notice.</summary>
        public enum MessageType
        {
            MSG_Info,
            MSG_Yes,
            MSG_No
        }

        /// <summary>Shows the message; with topMost the box stays above the other windows.</summary>
        public static DialogResult ShowMessageBox(string text, string caption, MessageType type, bool topMost)
        {
            MessageBoxIcon icon = type == MessageType.MSG_No ? MessageBoxIcon.Warning : MessageBoxIcon.Information;
            MessageBoxOptions options = topMost ? MessageBoxOptions.DefaultDesktopOnly : 0;
            return MessageBox.Show(text, caption, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1, options);
        }
    }
}
