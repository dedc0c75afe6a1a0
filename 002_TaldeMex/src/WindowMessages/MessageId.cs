namespace WindowMessages
{
    /// <summary>
    /// Window messages that the host window handlers look at: the Win32 ones by their system
    /// numbers, and the add-in's own messages, which the add-in sends to the host window from
    /// 5120 on.
    /// </summary>
    internal enum MessageId
    {
        WM_SIZE = 0x0005,
        WM_SHOWWINDOW = 0x0018,
        WM_ACTIVATEAPP = 0x001C,
        WM_MOUSEACTIVATE = 0x0021,
        WM_CHILDACTIVATE = 0x0022,
        WM_NCCALCSIZE = 0x0083,
        WM_NCPAINT = 0x0085,
        WM_NCACTIVATE = 0x0086,
        WM_KEYUP = 0x0101,
        WM_SYSCOMMAND = 0x0112,
        WM_MOUSEMOVE = 0x0200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_LBUTTONDBLCLK = 0x0203,
        WM_MOUSEWHEEL = 0x020A,
        LoadThumbnail = 5120,
        AccountStatusChanged = 5121,
        PanelStateChanged = 5122,
        ActivateWindow = 5123,
        UpdateRibbon = 5124
    }
}
