using System.Threading.Tasks;

namespace System
{
    /// <summary>
    /// Base class for asynchronous dispose
    /// </summary>
    public class AsyncDisposable : Disposable, IAsyncDisposable
    {
        /// <summary>
        /// Stops a second DisposeAsync call from running the callback and the core logic again
        /// while the first is still awaiting.
        /// </summary>
        private bool _isDisposingAsync;

        /// <summary>
        /// Dispose object without deterministic deinitilzer
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (IsDisposed || _isDisposing || _isDisposingAsync)
            {
                return;
            }

            _isDisposingAsync = true;
            try
            {
                // Cancelled before the callbacks run, so work tied to this token stops before
                // cleanup starts.
                _disposingCancellationTokenSource.Cancel();

                await OnDisposeAsync.InvokeAsync(false);
                await DisposeAsyncCore();

                // The synchronous Dispose runs last, after the async cleanup has finished.
                Dispose();
            }
            finally
            {
                // Runs even when a callback throws, so the finalizer is suppressed on both paths.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Dispose object without deterministic deinitilzer
        /// </summary>
        protected virtual ValueTask DisposeAsyncCore()
        {
            return default;
        }

        /// <summary>
        /// Fire before object started dispose
        /// </summary>
        public Func<ValueTask> OnDisposeAsync  { get; set; }
    }
}
