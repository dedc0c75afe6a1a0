using System;
using System.Runtime.CompilerServices;

namespace TaldeMex.PocketOnline
{
    [Serializable]
    public class OnlineDealt
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OnlineDealt()
        {
        }
    }
}
