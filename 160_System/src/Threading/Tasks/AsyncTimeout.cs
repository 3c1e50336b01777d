/*
 * Exposes a Task that faults with TimeoutException once Interval has elapsed since creation, or is
 * canceled when the given token or DisposingCancellationToken fires. Countdown runs on the thread
 * pool. Because IncreaseBy can extend Interval meanwhile, Countdown compares elapsed time with the
 * current Interval after each wait and waits again for any remainder.
 */
namespace System.Threading.Tasks
{
    using global::System.Diagnostics;
    using static Delay;

    public class AsyncTimeout : Disposable
    {
        private readonly TaskCompletionSource<object?> _timeoutTaskCompletionSource = new TaskCompletionSource<object?>();

        private AsyncTimeout(TimeSpan interval, CancellationToken cancellationToken = default)
        {
            Interval = interval;

            Task.Run(() => Countdown(cancellationToken));
        }

        public static AsyncTimeout StartNew(TimeSpan interval, CancellationToken cancellationToken = default)
            => new AsyncTimeout(interval, cancellationToken);

        public Task Task => _timeoutTaskCompletionSource.Task;

        public TimeSpan Interval { get; private set; }

        public void IncreaseBy(TimeSpan value)
        {
            Interval += value;
        }

        private async Task Countdown(CancellationToken cancellationToken)
        {
            using var linkedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(DisposingCancellationToken, cancellationToken);

            var interval = Interval;

            var stopwatch = Stopwatch.StartNew();

            while (linkedCancellationTokenSource.IsCancellationRequested.IsFalse())
            {
                // Example: Interval 5s and IncreaseBy(3s) at 2s; the first wait ends at 5s, 5s is
                // under 8s, so the loop waits the remaining 3s and faults the task at about 8s.
                if (await Wait(interval, linkedCancellationTokenSource.Token).IsFalse())
                {
                    // cancellled
                    _timeoutTaskCompletionSource.TrySetCanceled(linkedCancellationTokenSource.Token);
                    break;
                }
                else if (stopwatch.Elapsed >= Interval)
                {
                    // timeout
                    _timeoutTaskCompletionSource.TrySetException(new TimeoutException());
                    break;
                }
                else
                {
                    // recalc, since interval may have been increased
                    interval = Interval - stopwatch.Elapsed;
                }
            }

            // After either break the source is already completed, so this takes effect only when
            // the loop ends through its condition seeing cancellation.
            _timeoutTaskCompletionSource.TrySetCanceled(linkedCancellationTokenSource.Token);
        }
    }
}
