using System;
using System.Runtime.CompilerServices;

namespace TaldeMex.PocketOnline
{
    [Serializable]
    public class OnlineRequire
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OnlineRequire()
        {
        }
    }
}
