namespace PocketUserCenter
{
    /// <summary>Result of the download center's calls: S_OK on success, S_FAILED otherwise.</summary>
    public enum HRESULT
    {
        S_OK = 0,
        S_FAILED = 1
    }
}
