/*
 * Turns a WaitHandle into a TaskCompletionSource result: the thread pool waits once for a signal
 * or the timeout and sets true on signal or false on timeout. Disposing unregisters the wait.
 */
using System;
using System.Threading.Tasks;

namespace System.Threading
{
    public class ThreadPoolRegistration : Disposable
    {
        private readonly RegisteredWaitHandle _registeredWaitHandle;

        public ThreadPoolRegistration(WaitHandle handle, TimeSpan timeout, TaskCompletionSource<bool> taskCompletionSource)
        {
            // wait for signal or timeout (true when not timed out)
            _registeredWaitHandle = ThreadPool.RegisterWaitForSingleObject(handle, (state, timedOut) => ((TaskCompletionSource<bool>)state).TrySetResult(!timedOut), taskCompletionSource, timeout, true);
        }

        /// <summary>
        /// Unregister passes null, so no handle is signalled when the wait is removed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) _registeredWaitHandle.Unregister(null);
        }
    }
}
