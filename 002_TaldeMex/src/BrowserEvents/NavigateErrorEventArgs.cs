/*
 * Carries the details of a failed browser navigation to handlers: the address, the target frame
 * name, a numeric status code and a cancel flag. All four values are given to the constructor.
 * Each can later be read or replaced through its get/set method pair, or through the Cancel
 * property for the flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace BrowserEvents
{
    internal class NavigateErrorEventArgs : EventArgs
    {
        private string url;
        private string targetFrame;
        private int statusCode;
        /// <summary>
        /// Starts as the cancel value the caller passed in, and handlers can change it through
        /// Cancel.
        /// </summary>
        private bool cancel;

        /// <summary>
        /// Stores the arguments exactly as given, with no null or range checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateErrorEventArgs(string url, string targetFrame, int statusCode, bool cancel)
        {
            this.url = url;
            this.targetFrame = targetFrame;
            this.statusCode = statusCode;
            this.cancel = cancel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetUrl()
        {
            return url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUrl(string value)
        {
            url = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTargetFrame()
        {
            return targetFrame;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTargetFrame(string value)
        {
            targetFrame = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetStatusCode()
        {
            return statusCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetStatusCode(int value)
        {
            statusCode = value;
        }

        public bool Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return cancel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                cancel = value;
            }
        }
    }
}
