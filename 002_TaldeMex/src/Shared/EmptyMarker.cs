/*
 * An empty class with only a parameterless constructor and no state.
 */
namespace Shared
{
    internal class EmptyMarker
    {
        public EmptyMarker()
        {
        }
    }
}
