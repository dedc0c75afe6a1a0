// Stand-in for the product's start-up hook, which prepares its packed resources before a class is
// first used. Nothing is packed here, so it has nothing to do.
namespace Bootstrap
{
    public static class StartupHelper
    {
        public static void EnsureInitialized()
        {
        }
    }
}
