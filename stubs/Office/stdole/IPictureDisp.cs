// Stands in for the OLE automation type stdole.IPictureDisp: Office is the host of this add-in and NuGet serves no
// Office interop assembly. Files of the add-in import the stdole namespace, so it must exist; IPictureDisp is the picture
// type Office's ribbon exchanges with an add-in. No member of it is called.

namespace stdole
{
    public interface IPictureDisp
    {
    }
}
