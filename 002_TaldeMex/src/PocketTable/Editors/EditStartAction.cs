/*
 * Three edit-start triggers valued 1 to 3, so the default zero matches none.
 */
namespace PocketTable.Editors
{
    public enum EditStartAction
    {
        DoubleClick = 1,
        SingleClick = 2,
        CustomKey = 3,
    }
}
