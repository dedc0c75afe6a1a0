namespace SyvoMex
{
    /// <summary>
    /// Kind of item library (shapes, animations, links, documents ...).
    /// </summary>
    public enum LibType
    {
        Lib_Unkown,
        Lib_ShapeLib,
        Lib_AnimLib,
        Lib_LinkLib,
        Lib_DocLib,
        Lib_AnimSetLib,
        Lib_TextAnimLib,
        Lib_PathLib,
        Lib_GroupAnimLib,
        Lib_SoluLib,
        Lib_ShapeStyleLib,
        Lib_ShapeColorLib,
        Lib_FontLib,
        Lib_PicLib
    }
}
