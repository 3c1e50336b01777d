using System;
using System.Threading;

namespace System
{
    /// <summary>One realisation variant of IDisposable</summary>
    public abstract class Disposable : IDisposable
    {
        /// <summary>
        /// The token is taken from the source once, at construction, so it stays readable after the
        /// source itself has been disposed.
        /// </summary>
        protected Disposable() : base() { DisposingCancellationToken = _disposingCancellationTokenSource.Token; }

        private readonly Object _disposeSync = new Object();

        protected bool _isDisposing;

        protected readonly CancellationTokenSource _disposingCancellationTokenSource = new CancellationTokenSource();
        public CancellationToken DisposingCancellationToken { get; }

        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Runs at most once. The lock serialises concurrent callers, and the _isDisposing flag
        /// makes any repeated call or re-entrant call from OnDispose or Dispose(bool) return at
        /// once.
        /// </summary>
        public void Dispose()
        {
            lock (_disposeSync)
            {
                if (IsDisposed == true || _isDisposing == true) return;
            
                _isDisposing = true;

                try
                {
                    // The token is cancelled before the cleanup runs, so work observing
                    // DisposingCancellationToken can stop before resources are released.
                    _disposingCancellationTokenSource.Cancel();

                    OnDispose?.Invoke();

                    // If OnDispose or Dispose(bool) throws, IsDisposed stays false while
                    // _isDisposing stays true, so later calls to Dispose return without doing
                    // anything.
                    Dispose(true);

                    _disposingCancellationTokenSource.Dispose();

                    IsDisposed = true;
                }
                finally
                {
                    // Runs in finally, so finalization is suppressed even when cleanup throws.
                    GC.SuppressFinalize(this);
                }
            }
        }

        protected virtual void Dispose(bool disposing) { }

        protected void ThrowIfDisposed()
        {
            if (IsDisposed) throw new ObjectDisposedException(this.GetType().FullName);
        }

        public Action OnDispose { get; set; }
    }

    /// <summary>
    /// Use DisposableWrapper to wrap values that need to be disposed
    /// </summary>
    /// <typeparam name="T">Type for storage</typeparam>
    public class DisposableWrapper<T> : IDisposable
    {
        public DisposableWrapper(T value, Action<T> onDispose = null, Action<T> onDisposeUnmanaged = null)
        {
            Value = value;
            _onDispose = onDispose;
            _onDisposeUnmanaged = onDisposeUnmanaged;
        }

        // Finalizer to avoid forgotten Dispose
        ~DisposableWrapper()
        {
            // On the finalizer path only the unmanaged callback runs.
            Dispose(false);
        }

        // Dispose() calls Dispose(true)
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        private bool _disposed = false;

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (_disposed == false)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                    _onDispose?.Invoke(Value);

                // Runs on both the explicit and the finalizer path, so this callback must not
                // depend on other managed objects.
                _onDisposeUnmanaged?.Invoke(Value);

                // Note disposing has been done.
                _disposed = true;
            }
        }

        public T Value { get; private set; }
        private readonly Action<T> _onDispose;
        private readonly Action<T> _onDisposeUnmanaged;
    }
}
