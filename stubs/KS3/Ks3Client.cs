// Stands in for the object-storage SDK's client (KS3.Ks3Client): the storage service can't be had
// here, so a bucket is a folder under a local root and an object a file in it. Objects are
// copied in chunks, and the listener hears the same steps the service would report.
using System;
using System.IO;
using KS3.Model;

namespace KS3
{
    public class Ks3Client
    {
        private const int ChunkSize = 64 * 1024;
        private readonly string root;

        public Ks3Client(string root)
        {
            this.root = root;
        }

        private string ObjectPath(string bucket, string key)
        {
            string relative = (key ?? "").Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar);
            return Path.Combine(Path.Combine(this.root, bucket ?? ""), relative);
        }

        /// <summary>Stores a file as the object; returns the object's address (a file URI).</summary>
        public string PutObject(string bucket, string key, string filePath, CannedAccessControlList acl, ProgressListener listener)
        {
            string target = ObjectPath(bucket, key);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            Copy(filePath, target, listener);
            return new Uri(target).AbsoluteUri;
        }

        /// <summary>Copies the object to a local file.</summary>
        public void GetObject(string bucket, string key, string destinationPath, ProgressListener listener)
        {
            string source = ObjectPath(bucket, key);
            string dir = Path.GetDirectoryName(Path.GetFullPath(destinationPath));
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            Copy(source, destinationPath, listener);
        }

        private static void Copy(string source, string target, ProgressListener listener)
        {
            Notify(listener, ProgressEvent.STARTED, 0);
            try
            {
                using (FileStream input = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                {
                    byte[] buffer = new byte[ChunkSize];
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (listener != null && !listener.askContinue())
                        {
                            Notify(listener, ProgressEvent.CANCELED, 0);
                            throw new OperationCanceledException();
                        }
                        output.Write(buffer, 0, read);
                        Notify(listener, ProgressEvent.TRANSFERRED, read);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch
            {
                Notify(listener, ProgressEvent.FAILED, 0);
                throw;
            }
            Notify(listener, ProgressEvent.COMPLETED, 0);
        }

        private static void Notify(ProgressListener listener, int code, long bytes)
        {
            if (listener != null)
            {
                listener.progressChanged(new ProgressEvent(code, bytes));
            }
        }
    }
}
