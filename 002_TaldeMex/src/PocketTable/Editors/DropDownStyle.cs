/*
 * Two drop-down modes, DropDown and DropDownList, valued 1 and 2.
 */
namespace PocketTable.Editors
{
    public enum DropDownStyle
    {
        DropDown = 1,
        DropDownList = 2,
    }


}
