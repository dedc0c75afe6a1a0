// Stands in for the object-storage SDK's KS3.Model.ProgressListener: told of each transfer step,
// and asked between chunks whether to go on.
namespace KS3.Model
{
    public interface ProgressListener
    {
        void progressChanged(ProgressEvent progressEvent);

        bool askContinue();
    }
}
