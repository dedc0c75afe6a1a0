// Stands in for the Office interop type Microsoft.Vbe.Interop.VBProject: Office is the host of this add-in and NuGet serves no
// Office interop assembly, so only the members the add-in calls are declared here, with the object model's types.

namespace Microsoft.Vbe.Interop
{
    public interface VBProject
    {
        VBComponents VBComponents { get; }
    }
}
