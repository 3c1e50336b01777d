/*
 * Bridges async code to blocking callers and polls a condition until it holds. RunSynchronously
 * starts the delegate on the default thread pool scheduler and blocks on the task it returns.
 * WaitConditionAsync checks the condition on a fixed interval, and its timeout overload links the
 * caller's token with a timer token.
 */
using System;
using System.Threading.Tasks;

namespace System.Threading.Tasks
{
    public static class Async
    {
        /// <summary>
        /// Because the delegate starts on the thread pool, its awaits do not resume on the blocked
        /// caller's synchronization context.
        /// </summary>
        private static readonly TaskFactory _taskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

        // Used for converting async tasks to sync serially.

        public static TResult RunSynchronously<TResult>(Func<Task<TResult>> function) => _taskFactory.StartNew<Task<TResult>>(function).Unwrap().GetAwaiter().GetResult();

        /// <summary>
        /// Unwrap yields the task returned by function, and GetResult rethrows its exception
        /// directly rather than inside an AggregateException.
        /// </summary>
        public static void RunSynchronously(Func<Task> function) => _taskFactory.StartNew<Task>(function).Unwrap().GetAwaiter().GetResult();

        /// <summary>
        /// The condition is checked before the first delay, so it returns at once when already
        /// true; the default interval is 25 ms, and cancellation ends the wait by throwing from
        /// Task.Delay.
        /// </summary>
        public static async Task WaitConditionAsync(Func<bool> condition, TimeSpan? checkInterval = null, CancellationToken? cancellationToken = null)
        {
            checkInterval ??= TimeSpan.FromMilliseconds(25d);
            while (!condition())
            {
                await Task.Delay(checkInterval.Value, cancellationToken.GetValueOrNone());
            }
        }

        /// <summary>
        /// Only the timeout surfaces as TimeoutException; cancellation through the caller's token
        /// is caught and the method returns normally. With a 100 ms timeout and the default 25 ms
        /// interval, the condition is checked about five times before it throws.
        /// </summary>
        public static async Task WaitConditionAsync(Func<bool> condition, TimeSpan? checkInterval = null, TimeSpan? timeout = null, CancellationToken? cancellationToken = null)
        {
            using (var timeoutTokenSource = new CancellationTokenSource(timeout ?? Timeout.InfiniteTimeSpan))
            {
                using (var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken ?? CancellationToken.None, timeoutTokenSource.Token))
                {
                    try
                    {
                        await WaitConditionAsync(condition, checkInterval, linkedTokenSource.Token);
                    }
                    catch (OperationCanceledException)
                    {
                        if (timeoutTokenSource.IsCancellationRequested) throw new TimeoutException();
                    }
                }
            }
        }
    }
}
