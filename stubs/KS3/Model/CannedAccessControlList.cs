// Stands in for the object-storage SDK's KS3.Model.CannedAccessControlList (the SDK and its
// storage service can't be had here): who may read a stored object.
namespace KS3.Model
{
    public enum CannedAccessControlList
    {
        PRIVATE,
        PUBLICK_READ
    }
}
