/*
 * Declares an internal Initializer class whose constructor only runs the shared startup
 * initialization and does nothing else.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace Startup
{
    internal class Initializer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Initializer() : base()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
        }
    }
}
