namespace TitleBarButtons
{
    /// <summary>
    /// Title-bar buttons of a TitleBarForm, as passed to SetButtonVisible, GetButton and
    /// SetButtonTooltip. The base form maps Refresh, Lock and Exit; a kind it does not map is ignored.
    /// </summary>
    public enum ButtonKind
    {
        Refresh,
        Lock,
        Exit,
        Help,
        Close,
        OkButton,
        RecordIndex,
        RecordTime,
        RecordList
    }
}
