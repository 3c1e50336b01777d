/*
 * Detects created, changed and deleted files by rescanning a directory at a fixed interval and
 * comparing snapshots that map each path to its last write time. Start launches a single
 * background worker task. Stop cancels that task's token, awaits it and clears both fields, and
 * disposal calls Stop. Each cycle waits, rescans, compares the new snapshot with the previous one
 * and awaits the ChangesDetected handlers before the next wait. Slow handlers therefore lengthen
 * the effective interval. Only the worker reassigns the snapshots.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace System.IO
{
    public class PollingFileSystemWatcher : AsyncDisposable
    {
        protected override async ValueTask DisposeAsyncCore() => await Stop();

        public PollingFileSystemWatcher(string directoryPath, TimeSpan pollInterval, SearchOption searchOption = SearchOption.TopDirectoryOnly, string filePathFilterRegexp = default, ILogger<PollingFileSystemWatcher> logger = default)
        {
            DirectoryPath = directoryPath;
            PollInterval = pollInterval;
            SearchOption = searchOption;
            // A null or empty pattern leaves _regex null, which PopulateFiles treats as matching
            // every file.
            _regex = filePathFilterRegexp.IsNotNullOrEmpty() ? new Regex(filePathFilterRegexp) : default;
            _logger = logger;
        }

        public string DirectoryPath { get; }
        public TimeSpan PollInterval { get; }
        public SearchOption SearchOption { get; }
        public string FilePathFilterRegexp { get => _regex?.ToString(); }

        public event AsyncEventHandler<FileSystemChangesEventArgs> ChangesDetected;

        private readonly Regex _regex;
        private readonly ILogger _logger;
        private CancellationTokenSource _workerCancellationTokenSource = default;
        private Task _workerTask = default;

        public void Start()
        {
            // IsStarted depends on _workerTask, so calling Start again while running creates no
            // second worker.
            if (IsStarted) return;

            _workerCancellationTokenSource = new CancellationTokenSource();
            _workerTask = Task.Run(() => Worker(_workerCancellationTokenSource.Token));
        }

        public bool IsStarted { get => _workerTask.IsNotNull(); }

        public async Task Stop()
        {
            // Stop returns at once when nothing runs; the worker is awaited before its token
            // source is disposed, so it never sees a disposed source.
            if (IsStarted.IsFalse()) return;

            _workerCancellationTokenSource.Cancel();
            await _workerTask;
            _workerCancellationTokenSource.Dispose();
            _workerCancellationTokenSource = null;
            _workerTask = null;
        }

        public List<string> PopulateFiles()
        {
            if (Directory.Exists(DirectoryPath).IsFalse()) return new List<string>();
            // The regex is matched against the full path EnumerateFiles returns, which includes
            // DirectoryPath. A missing directory yields an empty list, so removing the watched
            // directory reports every known file as Deleted.
            return Directory.EnumerateFiles(DirectoryPath, "*", SearchOption).Where(path => _regex == null || _regex.IsMatch(path)).ToList();
        }

        private Dictionary<string, DateTime> PopulateFilesWithLastWriteTime()
        {
            var result = new Dictionary<string, DateTime>();
            foreach (var path in PopulateFiles())
            {
                try
                {
                    var lastWriteTime = File.GetLastWriteTime(path);
                    result[path] = lastWriteTime;
                }
                catch (IOException) { /* the file could have been deleted in between */ }
            }
            return result;
        }

        private Dictionary<string, DateTime> TryPopulateFilesWithLastWriteTime()
        {
            try
            {
                return PopulateFilesWithLastWriteTime();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                _logger?.LogWarning(ex, "failed to scan file system at {directoryPath}", DirectoryPath);
                // Null marks a failed scan; the worker then keeps its previous snapshot instead of
                // treating every file as deleted.
                return null;
            }
        }

        private async Task Worker(CancellationToken cancellationToken)
        {
            _logger?.LogDebug("started polling file system changes at {directoryPath} with {searchOption} every {interval}", DirectoryPath, SearchOption, PollInterval);

            // The baseline is taken from the first successful scan, so files already present are never
            // reported as Created.
            var filesDetected = TryPopulateFilesWithLastWriteTime();
            while (cancellationToken.IsCancellationRequested.IsFalse())
            {
                // A false result from Delay.Wait ends the loop without a further scan.
                if (await Delay.Wait(PollInterval, cancellationToken).IsFalse())
                {
                    break;
                }

                var filesDetectedOld = filesDetected;
                // After a failed scan the old snapshot is reused, so that cycle compares it with
                // itself and reports nothing.
                filesDetected = TryPopulateFilesWithLastWriteTime() ?? filesDetectedOld;
                // Until a scan succeeds there is no baseline; the first successful scan only
                // becomes the baseline and reports nothing.
                if (filesDetectedOld == null) continue;

                var changes = new List<FileSystemChangesEventArgs.FileSystemChange>();
                // Example: old {a: t1, b: t2} and new {a: t3, c: t4} give a Changed, b Deleted,
                // then c Created; entries from the old snapshot come before creations.
                foreach (var pair in filesDetectedOld)
                {
                    var path = pair.Key;
                    var lastWriteTimeOld = pair.Value;
                    if (filesDetected.TryGetValue(path, out var lastWriteTime))
                    {
                        if (lastWriteTime != lastWriteTimeOld)
                            changes.Add(new FileSystemChangesEventArgs.FileSystemChange(path, WatcherChangeTypes.Changed));
                    }
                    else changes.Add(new FileSystemChangesEventArgs.FileSystemChange(path, WatcherChangeTypes.Deleted));
                }

                foreach (var pair in filesDetected)
                {
                    var path = pair.Key;
                    if (filesDetectedOld.ContainsKey(path).IsFalse())
                        changes.Add(new FileSystemChangesEventArgs.FileSystemChange(path, WatcherChangeTypes.Created));
                }

                // The event is raised only for a non-empty batch and is awaited before the next
                // poll.
                if (changes.IsNotEmpty())
                    await ChangesDetected.InvokeAsync(this, new FileSystemChangesEventArgs(changes));
            }

            _logger?.LogDebug("stopped polling file system changes at {directoryPath}", DirectoryPath);
        }
    }
}
