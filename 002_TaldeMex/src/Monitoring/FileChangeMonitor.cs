using FileWatching;
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Monitoring
{
    internal class FileChangeMonitor : IDisposable
    {
        private FileWatchTarget target;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartWatching()
        {
            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Changed += new FileSystemEventHandler(this.OnFileChanged);
        }

        public FileWatchTarget Target
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.target;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileChangeMonitor()
        {
        }
    }
}
