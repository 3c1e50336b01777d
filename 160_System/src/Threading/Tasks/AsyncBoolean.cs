/*
 * Stores a boolean as two TaskCompletionSources: exactly one of them is completed, and the
 * completed true source means Value is true. Setting the value completes the source for the new
 * state and replaces the other with a fresh pending one, waking everyone who waits for the new
 * state. The wait methods capture the current source's task under the lock, then wait on it with
 * an optional timeout and cancellation.
 */
using System;
using System.Threading.Tasks;

namespace System.Threading.Tasks
{
    /// <summary>
    /// Represents a boolean valu that can be used to wait/resolve asynchronously for a specific state.
    /// </summary>
    public class AsyncBoolean : IEquatable<AsyncBoolean>
    {
        /// <summary>
        /// Guards each read and replacement of the two source references so they never change
        /// halfway through a read.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// RunContinuationsAsynchronously keeps awaiting code from running inline inside the setter
        /// while _sync is held.
        /// </summary>
        private TaskCompletionSource<object> _trueValueTaskCompletionSource = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
        private TaskCompletionSource<object> _falseValueTaskCompletionSource = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);

        public AsyncBoolean(bool value = false)
        {
            // Completes exactly one source, which sets up the invariant that Value relies on.
            if (value) _trueValueTaskCompletionSource.TrySetResult(null); else _falseValueTaskCompletionSource.TrySetResult(null);
        }

        public static implicit operator bool(AsyncBoolean value) => value.Value;

        /// <summary>
        /// Gets or Sets the current state of the boolean.
        /// </summary>
        public bool Value
        {
            get
            {
                lock (_sync)
                {
                    return _trueValueTaskCompletionSource.Task.IsCompleted;
                }
            }
            set
            {
                // Checked again under the lock below, because another thread may change the value
                // between this read and taking the lock.
                if (value == Value) return;

                lock (_sync)
                {
                    if (value == _trueValueTaskCompletionSource.Task.IsCompleted) return;

                    if (value)
                    {
                        // All waiters holding the true task resume, and WaitUntilFalse calls made
                        // after this get a pending task that completes only on the next change to
                        // false.
                        _trueValueTaskCompletionSource.TrySetResult(null);
                        _falseValueTaskCompletionSource = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
                    }
                    else
                    {
                        // Mirror of the true branch: the pending true source replaces the
                        // completed one before the false source is completed.
                        _trueValueTaskCompletionSource = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
                        _falseValueTaskCompletionSource.TrySetResult(null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether task completed by the time either it or the timeout or cancellation
        /// finished first. If both happen together, a completed task still yields true.
        /// </summary>
        private static async Task<bool> WaitUntilTask(Task task, TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            // Returns early without creating any token source when the state is already reached.
            if (task.IsCompleted) return true;
            using (var timeoutCancellationTokenSource = new CancellationTokenSource(timeout ?? Timeout.InfiniteTimeSpan))
            {
                using (var combinedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeoutCancellationTokenSource.Token, cancellationToken))
                {
                    try
                    {
                        await Task.WhenAny(task, combinedCancellationTokenSource.Token.WhenCanceled());
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    return task.IsCompleted;
                }
            }
        }

        /// <summary>
        /// Waits for the value to become true. If timeout or cancellationToken occur first, task returns false.
        /// </summary>
        public Task<bool> WaitUntilTrue(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            Task task = null;
            // A waiter keeps the task for the state it saw. If Value goes true and back to false
            // before the waiter checks, that task is still completed and the wait returns true.
            lock (_sync) task = _trueValueTaskCompletionSource.Task;
            return WaitUntilTask(task, timeout, cancellationToken);
        }

        /// <summary>
        /// Waits for the value to become false. If timeout or cancellationToken occur first, task returns false.
        /// </summary>
        public Task<bool> WaitUntilFalse(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            Task task = null;
            lock (_sync) task = _falseValueTaskCompletionSource.Task;
            return WaitUntilTask(task, timeout, cancellationToken);
        }

        /// <summary>
        /// Equality and the hash code follow the current Value, so both change whenever Value
        /// changes.
        /// </summary>
        public bool Equals(AsyncBoolean other)
        {
            if (other.IsNull()) return false;
            if (ReferenceEquals(this, other)) return true;
            return Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AsyncBoolean);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }
}
