/*
 * Contract for drop-down controls: close and auto-hide flags, a dropped flag, child border
 * settings, and button visibility.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DropDownControls2
{
	internal interface IDropDownControl
	{
		bool AutoClose { get; set; }

		void CloseDropdown(bool p0);

		bool AutoHideDropDown { get; set; }

		bool HadDroped { get; set; }

		int ChildBordWidth { get; set; }

		Color ChildBordColor { get; set; }

		void SetDropDownButtonVisible(bool p0);
	}
}
