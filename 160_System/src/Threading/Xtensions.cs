/*
 * Adds SemaphoreSlim acquire methods that return an IDisposable releaser, plus a way to wrap any
 * value in Synchronized. Each sync and async overload only fills in defaults: an infinite timeout
 * and CancellationToken.None. Both internal helpers return a releaser that calls Release, or null
 * when the wait timed out, was cancelled, or hit a disposed semaphore.
 */
using System;
using System.Threading.Tasks;

namespace System.Threading
{
    public static class Xtensions
    {
        #region Lock/Synchronized

        /// <summary>
        /// Callers must check for null: a using over the null result still compiles and runs its
        /// body, but without holding the semaphore. For example, a timeout of TimeSpan.Zero on a
        /// semaphore whose count is 0 returns null at once.
        /// </summary>
        static IDisposable LockInternal(SemaphoreSlim semaphore, TimeSpan timeout, CancellationToken cancellationToken)
        {
            try
            {
                return semaphore.Wait(timeout, cancellationToken) ? new AnonymousDisposable(() => semaphore.Release()) : null;
            }
            catch (OperationCanceledException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            return null;
        }

        /// <summary>
        /// Follows the same contract as LockInternal, with the wait awaited rather than blocking
        /// the thread.
        /// </summary>
        static async Task<IDisposable> LockAsyncInternal(SemaphoreSlim semaphore, TimeSpan timeout, CancellationToken cancellationToken)
        {
            try
            {
                var isSemaphoreAccuired = await semaphore.WaitAsync(timeout, cancellationToken);
                return isSemaphoreAccuired ? new AnonymousDisposable(() => semaphore.Release()) : null;
            }
            catch (OperationCanceledException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            return null;
        }


        /// <summary>
        /// With an infinite timeout and no token, the only null result comes from a disposed
        /// semaphore.
        /// </summary>
        public static IDisposable Lock(this SemaphoreSlim @this) => LockInternal(@this, Timeout.InfiniteTimeSpan, CancellationToken.None);

        public static IDisposable Lock(this SemaphoreSlim @this, TimeSpan timeout) => LockInternal(@this, timeout, CancellationToken.None);

        public static IDisposable Lock(this SemaphoreSlim @this, CancellationToken cancellationToken) => LockInternal(@this, Timeout.InfiniteTimeSpan, cancellationToken);

        public static IDisposable Lock(this SemaphoreSlim @this, TimeSpan timeout, CancellationToken cancellationToken) => LockInternal(@this, timeout, cancellationToken);


        /// <summary>
        /// The async overloads wrap the pending task in AwaitableDisposable.
        /// </summary>
        public static AwaitableDisposable<IDisposable> LockAsync(this SemaphoreSlim @this) => new AwaitableDisposable<IDisposable>(LockAsyncInternal(@this, Timeout.InfiniteTimeSpan, CancellationToken.None));

        public static AwaitableDisposable<IDisposable> LockAsync(this SemaphoreSlim @this, TimeSpan timeout) => new AwaitableDisposable<IDisposable>(LockAsyncInternal(@this, timeout, CancellationToken.None));

        public static AwaitableDisposable<IDisposable> LockAsync(this SemaphoreSlim @this, CancellationToken cancellationToken) => new AwaitableDisposable<IDisposable>(LockAsyncInternal(@this, Timeout.InfiniteTimeSpan, cancellationToken));

        public static AwaitableDisposable<IDisposable> LockAsync(this SemaphoreSlim @this, TimeSpan timeout, CancellationToken cancellationToken) => new AwaitableDisposable<IDisposable>(LockAsyncInternal(@this, timeout, cancellationToken));


        /// <summary>
        /// Uses freshly created recursive locks, and disposing the result disposes this value when
        /// it implements IDisposable.
        /// </summary>
        public static Synchronized<T> AsSynchronized<T>(this T @this) => new Synchronized<T>(@this);

        #endregion
    }
}
