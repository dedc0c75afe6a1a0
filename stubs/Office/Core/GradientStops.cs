// Stands in for the Office interop type Microsoft.Office.Core.GradientStops: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Office.Core
{
    public interface GradientStops : System.Collections.IEnumerable
    {
        int Count { get; }
        GradientStop this[int Index] { get; }
        void Delete(int Index = -1);
        void Insert(int RGB, float Position, float Transparency = 0f, int Index = -1);
        void Insert2(int RGB, float Position, float Transparency = 0f, int Index = -1, float Brightness = 0f);
    }
}
