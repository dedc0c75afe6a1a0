/*
 * Receives raw mouse window messages with target control, wParam and lParam, returning a bool.
 */
using System.Windows.Forms;

using PocketTable.Win32;

namespace PocketTable.Editors
{
    public interface IMouseMessageFilterClient
    {
        bool ProcessMouseMessage(Control target, WindowMessage msg, int wParam, int lParam);
    }
}
