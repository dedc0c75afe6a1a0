/*
 * Holds an HTTP response's status code, headers and a body stream built from a byte buffer.
 * Callers fill it through PraseHeader and WriteStream and read it back, and Close or Dispose
 * clears the headers and closes the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TaldeMex.PAHelperTool
{
    public class PaHttpResponse: IDisposable
    {
        private int responseCode;
        private Stream responseStream;
        private Dictionary<string, string> headers;

        public PaHttpResponse()
        {
            headers = new Dictionary<string, string>();
        }

        public int ResponseCode
        {
            get
            {
                return responseCode;
            }

            set
            {
                responseCode = value;
            }
        }

        public Dictionary<string, string> Headers
        {
            get
            {

                return headers;
            }
            set
            {
                headers = value;
            }
        }

       public Stream GetResponseStream()
        {
            return responseStream;
        }

        /// <summary>
        /// Exposes only the first size bytes of bs, replacing any stream set earlier.
        /// </summary>
        public void WriteStream(byte[] bs, int size)
        {
            responseStream = new MemoryStream(bs, 0, size);
        }

        /// <summary>
        /// Drops the first line as the status line, then splits each remaining line at its first
        /// colon only, so "Host: a:80" gives "a:80". Lines with no colon are skipped, and a
        /// repeated name keeps its last value.
        /// </summary>
        public void PraseHeader(string header)
        {
            int firstLineEnd = header.IndexOf('\n');
            header = header.Substring(firstLineEnd + 1);

            string[] lines = header.Split(new char[] { '\n' });
            foreach (string line in lines)
            {
                var trimmed = line.Trim();
                var parts = trimmed.Split(new char[] { ':' }, 2);
                if (parts.Length == 2)
                {
                    headers[parts[0].Trim()] = parts[1].Trim();
                }
            }
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            Headers.Clear();
            if (responseStream != null)
            {
                responseStream.Close();
            }
        }
    }
}
