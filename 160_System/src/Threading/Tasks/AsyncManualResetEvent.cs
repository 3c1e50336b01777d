/*
 * An awaitable manual-reset event built on a TaskCompletionSource: Set completes it, Reset
 * replaces it only once it has completed, and TryWait awaits a snapshot of its task against a
 * timeout and cancellation, with one lock around every read or swap of the field.
 */
namespace System.Threading.Tasks
{
    public sealed class AsyncManualResetEvent
    {
        private readonly object _sync = new object();

        /// <summary>
        /// Continuations run asynchronously so that Set, which completes this inside the lock, does
        /// not run waiters' code inline.
        /// </summary>
        private TaskCompletionSource<object?> _taskCompletionSource = new TaskCompletionSource<object?>(TaskCreationOptions.RunContinuationsAsynchronously);

        public AsyncManualResetEvent(bool initialState = false)
        {
            if (initialState) _taskCompletionSource.TrySetResult(null);
        }

        public bool IsSet
        {
            get
            {
                lock (_sync)
                {
                    return _taskCompletionSource.Task.IsCompleted;
                }
            }
        }

        public void Set()
        {
            lock (_sync)
            {
                _taskCompletionSource.TrySetResult(null);
            }
        }

        public void Reset()
        {
            lock (_sync)
            {
                // An unset source is kept so that current waiters stay attached to it.
                if (_taskCompletionSource.Task.IsCompleted)
                {
                    _taskCompletionSource = new TaskCompletionSource<object?>(TaskCreationOptions.RunContinuationsAsynchronously);
                }
            }
        }

        /// <summary>
        /// Returns true when the event is set, and false when the timeout elapses or the wait
        /// is canceled with the event still unset.
        /// </summary>
        public async Task<bool> TryWait(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            Task task;

            lock (_sync)
            {
                task = _taskCompletionSource.Task;
            }

            try
            {
                await Task.WhenAny(
                    task,
                    Task.Delay(timeout ?? Timeout.InfiniteTimeSpan, cancellationToken),
                    cancellationToken.WhenCanceled()).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return task.IsCompleted;
            }

            // Uses the snapshot's state, not which task won, so a Set that races the timeout still
            // yields true.
            return task.IsCompleted;
        }
    }
}
