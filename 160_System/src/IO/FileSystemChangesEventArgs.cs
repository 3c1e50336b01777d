/*
 * Carries one batch of detected file changes to event handlers, each change being a path together
 * with its WatcherChangeTypes kind.
 */
using System.Collections.Generic;
using System.Linq;

namespace System.IO
{
    public class FileSystemChangesEventArgs
    {
        public class FileSystemChange
        {
            public FileSystemChange(string path, WatcherChangeTypes changeType)
            {
                Path = path;
                ChangeType = changeType;
            }

            public string Path { get; }
            public WatcherChangeTypes ChangeType { get; }
        }

        /// <summary>
        /// ToList enumerates the sequence at once, so a lazily built sequence is not re-run when
        /// Changes is read.
        /// </summary>
        public FileSystemChangesEventArgs(IEnumerable<FileSystemChange> changes) => Changes = changes.ToList();

        public IReadOnlyList<FileSystemChange> Changes { get; }
    }
}
