namespace SyvoMex
{
    /// <summary>
    /// Result code the tools return: S_OK on success, S_FAILED on failure, E_NONEFILE when there
    /// is no file/presentation to work on; S_ALLOK / S_NONAllOK tell whether every item or only
    /// some items of a batch succeeded.
    /// </summary>
    public enum HRESULT
    {
        S_OK = 0,
        S_FAILED = 1,
        E_NONEFILE = 2,
        S_ALLOK = 3,
        S_NONAllOK = 4
    }
}
