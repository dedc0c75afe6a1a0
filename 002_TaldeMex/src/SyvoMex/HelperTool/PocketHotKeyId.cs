namespace SyvoMex.HelperTool
{
    /// <summary>
    /// Ids of the add-in's hot keys; the number is also the id registered with Windows and the
    /// one stored in the hot-key settings file. Hot_RandShape0..9 stand at 119..128: the shape
    /// they add is the id less 119.
    /// </summary>
    public enum PocketHotKeyId
    {
        Hot_ShowDesignPane = 100,
        Hot_ShowPersonalTrans = 101,
        Hot_AddNewAnim = 102,
        Hot_CopyAnim = 103,
        Hot_PasteAnim = 104,
        Hot_DelSlideShape = 105,
        Hot_DelAnim = 106,
        Hot_Preview = 107,
        Hot_ShwoAnimPane = 108,
        Hot_ShwoShapeFormatPane = 109,
        Hot_ShwoBackFormatPane = 110,
        Hot_ShapeZOrderTop = 111,
        Hot_ShapeZOrderUp = 112,
        Hot_ShapeZOrderDown = 113,
        Hot_ShapeZOrderBottom = 114,
        Hot_ShapeShow = 115,
        Hot_ShapeHide = 116,
        Hot_ShapeRoate = 117,
        Hot_ShapePosition = 118,
        Hot_RandShape0 = 119,
        Hot_RandShape1 = 120,
        Hot_RandShape2 = 121,
        Hot_RandShape3 = 122,
        Hot_RandShape4 = 123,
        Hot_RandShape5 = 124,
        Hot_RandShape6 = 125,
        Hot_RandShape7 = 126,
        Hot_RandShape8 = 127,
        Hot_RandShape9 = 128,
        Hot_ThunderStrom = 129,
        Hot_InsertText1 = 130,
        Hot_SetTextFont1 = 131,
        Hot_SetShapeShadow = 132,
        Hot_OpenDir = 133,
        Hot_ClipTool = 134,
        Hot_SelectInverse = 135,
        Hot_SetAsReferObj = 136,
        Hot_ChangeByRef = 137,
        Hot_RecordPreve = 138,
        Hot_RecordNext = 139,
        Hot_RecordPuasePlay = 140,
        Hot_RecordStartStop = 141
    }
}
