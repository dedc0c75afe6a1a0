/*
 * Tracks a transfer reported by the KS3 client through progressChanged, turning each event into
 * status text and a running byte count, then raising StatusChanged so subscribers can read
 * StatusText, Percent and BytesTransferred. TRANSFERRED events add to the byte total and derive a
 * rounded percent against the size given at construction. askContinue answers the client from the
 * canceled flag.
 */
using System;
using System.Collections.Generic;
using KS3.Model;

namespace Transfers
{
    class TransferProgressListener : KS3.Model.ProgressListener
    {
        /// <summary>
        /// Expected total bytes, held as -1 when not known (parameterless constructor or a total of
        /// zero).
        /// </summary>
        long size;
        /// <summary>
        /// Running sum of the bytes from each TRANSFERRED event; nothing here resets it.
        /// </summary>
        long bytesTransferred;
        /// <summary>
        /// Highest percent reported so far, starting at 0.
        /// </summary>
        int percent;
        bool canceled;
        string statusText;
        EventHandler statusChanged;

        public int Percent
        {
            get
            {
                return percent;
            }
        }

        public long Size
        {
            get
            {
                return size;
            }
        }

        public long BytesTransferred
        {
            get
            {
                return bytesTransferred;
            }
        }

        public TransferProgressListener()
            : base()
        {
            size = -1;
        }

        public TransferProgressListener(long totalSize)
            : base()
        {
            size = -1;
            // A total of zero is stored as -1, the same as an unknown size.
            if (totalSize == 0)
            {
                size = -1;
                return;
            }
            size = totalSize;
        }

        public string StatusText
        {
            get
            {
                return statusText;
            }
        }

        /// <summary>
        /// The accessors are lock-free: each combines or removes on a snapshot, and CompareExchange
        /// stores the result only if the field still holds that snapshot. Otherwise it retries with
        /// the value another thread stored, so concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler StatusChanged
        {
            add
            {
                EventHandler current = statusChanged;
                EventHandler original;
                do
                {
                    original = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref statusChanged, combined, original);
                } while (current != original);
            }
            remove
            {
                EventHandler current = statusChanged;
                EventHandler original;
                do
                {
                    original = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref statusChanged, reduced, original);
                }
                while (current != original);
            }
        }

        void OnStatusChanged()
        {
            if (statusChanged != null)
            {
                // Handlers run synchronously on whichever thread calls progressChanged.
                statusChanged(this, EventArgs.Empty);
            }
        }

        public void progressChanged(KS3.Model.ProgressEvent progressEvent)
        {
            int eventCode = progressEvent.getEventCode();
            string text = "";
            if (eventCode == KS3.Model.ProgressEvent.STARTED)
            {
                text = Resources3.StringTable.GetString2(121572);
            }
            else if (eventCode == KS3.Model.ProgressEvent.COMPLETED)
            {
                text = Resources3.StringTable.GetString2(121592);
            }
            else if (eventCode == KS3.Model.ProgressEvent.FAILED)
            {
                text = Resources3.StringTable.GetString2(121616);
            }
            else if (eventCode == KS3.Model.ProgressEvent.CANCELED)
            {
                text = Resources3.StringTable.GetString2(121634);
            }
            else if (eventCode == KS3.Model.ProgressEvent.TRANSFERRED)
            {
                this.bytesTransferred = this.bytesTransferred + progressEvent.getBytesTransferred();
                // Adding 0.5 before the int cast rounds to the nearest percent: 333 of 1000 bytes
                // gives 33.3 + 0.5 = 33.8, so 33; 335 gives 33.5 + 0.5 = 34.0, so 34.
                int newPercent = (int)(((double)bytesTransferred / (double)size) * 100.0 + 0.5);
                // Percent only moves upward; a chunk that does not raise it keeps the shown text.
                if (newPercent > this.percent)
                {
                    this.percent = newPercent;
                    // The text is the percent number placed between two string-table entries.
                    text = Resources3.StringTable.GetString2(121654) + percent + Resources3.StringTable.GetString2(121688);
                }
                else
                {
                    text = this.statusText;
                }
            }
            // Every event, including unknown codes and non-advancing chunks, still raises
            // StatusChanged, with empty text for an unknown code.
            this.statusText = text;
            this.OnStatusChanged();
        }

        /// <summary>
        /// The client polls this to decide whether to go on; it returns true unless canceled is
        /// set.
        /// </summary>
        public bool askContinue()
        {
            return !canceled;
        }
    }
}
