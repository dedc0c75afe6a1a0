// Stand-in for the download helper's hidden-string decoder: the real one decrypts each literal with a
// key not shipped with this source. Here each call answers the encoded literal itself as an opaque
// token; nothing is decoded.
namespace TaldeMex.PAHelperTool
{
    public static class EncryptionHelperV2
    {
        public static string Decrypt(string encoded)
        {
            return encoded;
        }
    }
}
