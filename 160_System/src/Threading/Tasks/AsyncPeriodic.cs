/*
 * Calls an async handler repeatedly from a thread-pool worker, waiting Interval between calls,
 * until canceled. Start launches Worker with the shared cancel token, Cancel signals that token
 * and blocks until Worker ends, and ResetInterval cancels only the current wait so a full interval
 * starts again. A lock guards the per-pass reset source, which Worker creates and disposes and
 * ResetInterval cancels.
 */
namespace System.Threading.Tasks
{
    public class AsyncPeriodic : Disposable
    {
        private Task? _task;

        /// <summary>
        /// Present only while Worker is inside a pass; null before the first pass and between
        /// passes.
        /// </summary>
        private CancellationTokenSource? _tokenSourceIntervalReset;

        private readonly CancellationTokenSource _tokenSourceCancel = new CancellationTokenSource();

        private readonly object _sync = new object();

        public AsyncPeriodic(TimeSpan interval, Func<Task>? handler)
        {
            Interval = interval;

            Handler = handler;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cancel();

                _tokenSourceCancel.Dispose();
            }
        }

        public TimeSpan Interval { get; }

        public Func<Task>? Handler { get; set; }

        public void Start(TimeSpan initialDelay = default)
        {
            ThrowIfDisposed();

            if (IsCancelled)
            {
                throw new InvalidOperationException("already cancelled");
            }

            if (IsStarted.IsFalse()) _task = Task.Run(() => Worker(initialDelay, _tokenSourceCancel.Token));
        }

        public bool IsStarted { get; private set; }

        public void Cancel()
        {
            ThrowIfDisposed();

            _tokenSourceCancel.Cancel();

            // Blocks until Worker returns, including any Handler call in progress; if Worker
            // faulted, Wait rethrows its exception wrapped in an AggregateException.
            _task?.Wait();
        }

        public bool IsCancelled => _tokenSourceCancel.IsCancellationRequested;

        /// <summary>
        /// Resets the interval unelapsed so far
        /// </summary>
        public void ResetInterval()
        {
            ThrowIfDisposed();

            lock (_sync)
            {
                _tokenSourceIntervalReset?.Cancel();
            }
        }

        /// <summary>
        /// Runs <see cref="Handler"/> every <see cref="Interval"/>, continuously, until canceled
        /// </summary>
        /// <param name="initialDelay">
        /// delay until the first invocation of <see cref="Handler"/>;
        /// <see cref="TimeSpan.Zero"/> for no delay;
        /// <see cref="Timeout.InfiniteTimeSpan"/> for skip initial run
        /// </param>
        private async Task Worker(TimeSpan initialDelay, CancellationToken cancellationToken)
        {
            IsStarted = true;

            if (Handler.IsNotNull() && cancellationToken.IsCancellationRequested.IsFalse())
            {
                if (initialDelay == TimeSpan.Zero)
                {
                    // Run immediately
                    await Handler().ConfigureAwait(false);
                }
                else if (initialDelay == Timeout.InfiniteTimeSpan)
                {
                    // Skip initial run
                    return;
                }
                else
                {
                    try
                    {
                        await Task.Delay(initialDelay, cancellationToken).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancel during the initial delay ends Worker before any Handler call.
                        return;
                    }

                    await Handler().ConfigureAwait(false);
                }
            }

            // Example: with Interval 10s, ResetInterval at 7s into a pass cancels the linked
            // delay, the handler is skipped, and the next pass waits a full 10s, so the handler
            // runs at 17s.
            while (cancellationToken.IsCancellationRequested.IsFalse())
            {
                lock (_sync)
                {
                    _tokenSourceIntervalReset = new CancellationTokenSource();
                }

                using (var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _tokenSourceIntervalReset.Token))
                {
                    try
                    {
                        await Task.Delay(Interval, linkedTokenSource.Token).ConfigureAwait(false);

                        // Handler is read on each pass because its setter may change or clear it;
                        // an exception from it other than cancellation is not caught here and ends
                        // Worker.
                        if (Handler.IsNotNull()) await Handler().ConfigureAwait(false);
                    }
                    catch (OperationCanceledException)
                    {
                        // Reset
                    }
                    finally
                    {
                        lock (_sync)
                        {
                            _tokenSourceIntervalReset.Dispose();
                            // Cleared under the lock so that a ResetInterval between passes finds
                            // null rather than a disposed source.
                            _tokenSourceIntervalReset = null;
                        }
                    }
                }
            }

            // Reached after cancellation ends the loop; the early returns above skip it.
            IsStarted = false;
        }
    }
}
