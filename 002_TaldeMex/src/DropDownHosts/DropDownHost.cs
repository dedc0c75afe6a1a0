using System.Drawing;

namespace DropDownHosts
{
    /// <summary>
    /// A control that opens a drop-down panel. The panel reads its border from the host and tells
    /// the host when it closes.
    /// </summary>
    internal interface DropDownHost
    {
        int ChildBordWidth { get; }

        Color ChildBordColor { get; }

        bool AutoClose { get; }

        bool AutoHideDropDown { get; }

        bool HadDroped { get; set; }

        void CloseDropdown(bool accept);

        void SetDropDownButtonVisible(bool visible);
    }
}
