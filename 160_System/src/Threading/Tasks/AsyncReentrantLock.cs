/*
 * Serializes async blocks on a one-slot root semaphore while letting nested calls in the same
 * async flow re-enter: each holder stores a fresh one-slot semaphore in an AsyncLocal, and nested
 * calls wait on that instead of the root.
 */
namespace System.Threading.Tasks
{
    public class AsyncReentrantLock
    {
        private readonly AsyncLocal<SemaphoreSlim> _semaphore = new AsyncLocal<SemaphoreSlim>();

        private readonly SemaphoreSlim _root = new SemaphoreSlim(1);

        /// <returns>whether acquired</returns>
        public async Task<bool> WithLock(Func<Task> block, TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            var current = _semaphore.Value ?? _root;

            bool acquired = await current.WaitAsync(timeout ?? Timeout.InfiniteTimeSpan, cancellationToken).ConfigureAwait(false);

            if (acquired)
            {
                var next = new SemaphoreSlim(1);

                _semaphore.Value = next;

                try
                {
                    await block();
                }
                finally
                {
                    // Restores the outer level for this flow before releasing it.
                    _semaphore.Value = current;

                    current.Release();
                }
            }

            return acquired;
        }
    }
}
