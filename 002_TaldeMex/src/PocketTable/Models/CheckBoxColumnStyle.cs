/*
 * Two check column styles valued 1 and 2; default zero matches neither.
 */
namespace PocketTable.Models
{
    public enum CheckBoxColumnStyle
    {
        CheckBox = 1,
        RadioButton = 2,
    }
}
