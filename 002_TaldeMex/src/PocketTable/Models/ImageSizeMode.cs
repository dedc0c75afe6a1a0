/*
 * Three image sizing modes valued 0 to 2, Normal the default.
 */
namespace PocketTable.Models
{
    public enum ImageSizeMode
    {
        Normal = 0,
        SizedToFit = 1,
        ScaledToFit = 2,
    }
}
