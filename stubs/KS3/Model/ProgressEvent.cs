// Stands in for the object-storage SDK's KS3.Model.ProgressEvent: one step of a transfer
// (started, bytes transferred, completed, failed, cancelled).
namespace KS3.Model
{
    public class ProgressEvent
    {
        public const int STARTED = 1;
        public const int COMPLETED = 2;
        public const int FAILED = 4;
        public const int CANCELED = 8;
        public const int TRANSFERRED = 16;

        private readonly int eventCode;
        private readonly long bytesTransferred;

        public ProgressEvent(int eventCode, long bytesTransferred)
        {
            this.eventCode = eventCode;
            this.bytesTransferred = bytesTransferred;
        }

        public int getEventCode()
        {
            return this.eventCode;
        }

        public long getBytesTransferred()
        {
            return this.bytesTransferred;
        }
    }
}
