namespace Metadata
{
    /// <summary>
    /// The owner handle a native record header points back to. Sequential layout, so it can sit
    /// inside marshalled structures.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    internal struct Descriptor
    {
    }
}
