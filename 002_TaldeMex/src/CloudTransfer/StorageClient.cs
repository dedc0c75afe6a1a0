using System;
using System.IO;
using KS3;
using KS3.Model;
using Operations;
using Transfers;

namespace CloudTransfer
{
    /// <summary>
    /// Uploads files to and downloads them from the add-in's object storage through the storage
    /// SDK client, reporting progress through a tracker and raising the finished handlers after
    /// every transfer. Objects are kept in one bucket; the storage root is a folder under the
    /// user's local application data.
    /// </summary>
    internal class StorageClient
    {
        private const string Bucket = "default";

        /// <summary>Progress of the latest transfer, in percent.</summary>
        internal class ProgressTracker : TransferProgressListener
        {
            public ProgressTracker(long totalSize)
                : base(totalSize)
            {
            }

            public int GetPercent()
            {
                return this.Percent;
            }

            public int GetProgressValue()
            {
                return this.Percent;
            }

            public int GetProgress()
            {
                return this.Percent;
            }
        }

        private readonly Ks3Client client;
        private ProgressTracker tracker = new ProgressTracker(-1);
        private EventHandler finished;

        private StorageClient(Ks3Client client)
        {
            this.client = client;
        }

        /// <summary>A client on the local storage root.</summary>
        public static StorageClient CreateClient()
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaldeMex", "ObjectStorage");
            Directory.CreateDirectory(root);
            return new StorageClient(new Ks3Client(root));
        }

        public void AddFinishedHandler(EventHandler handler)
        {
            this.finished += handler;
        }

        public ProgressTracker GetProgressTracker()
        {
            return this.tracker;
        }

        /// <summary>Stores the file under the key; on success Detail holds the object's address.</summary>
        public OperationResult UploadFile(string localPath, string key, CannedAccessControlList acl)
        {
            try
            {
                this.tracker = new ProgressTracker(new FileInfo(localPath).Length);
                string address = this.client.PutObject(Bucket, key, localPath, acl, this.tracker);
                OperationResult result = true;
                result.Detail = address;
                return result;
            }
            catch (Exception ex)
            {
                return new OperationResult(false, ex.Message);
            }
            finally
            {
                this.finished?.Invoke(this.tracker, EventArgs.Empty);
            }
        }

        /// <summary>Copies the object stored under the key to the local file.</summary>
        public OperationResult DownloadFile(string localPath, string key)
        {
            try
            {
                this.tracker = new ProgressTracker(-1);
                this.client.GetObject(Bucket, key, localPath, this.tracker);
                OperationResult result = true;
                result.Detail = localPath;
                return result;
            }
            catch (Exception ex)
            {
                return new OperationResult(false, ex.Message);
            }
            finally
            {
                this.finished?.Invoke(this.tracker, EventArgs.Empty);
            }
        }
    }
}
