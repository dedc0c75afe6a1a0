namespace Enums2
{
    /// <summary>
    /// How items of a panel or gallery are laid out and shown.
    /// </summary>
    public enum LayoutMode
    {
        Normal,
        Grid,
        List,
        Flow,
        Wrap,
        Horizontal,
        Small,
        SmallList,
        Small2List,
        Large,
        LargeList,
        SCALEDOWN,
        AlignHorizonal,
        AlignHorizonalForm,
        AlignVertical,
        AlignVertical2,
        AlignVerticalForm,
        BIG_RIGHT_TOP,
        BIG_RIGHT_BOTTOM,
        ViewThumType_9v16,
        style2,
        style5,
        style6,
        SHAPE_FILE_VIEW,
        FILE_LINK_VIEW,
        ActionButton,
        ButtonState,
        GroupButton,
        PopGroupButton,
        Friend
    }
}
