/*
 * Extension helpers for task-based code: running each handler of a multicast async delegate in
 * turn while collecting failures, waiting on task sequences, fire-and-forget markers that can log
 * faults, timeout and cancellation wrappers around a task, boolean and null checks on awaited
 * results, and bridges that turn a CancellationToken or WaitHandle into a task. Every InvokeAsync
 * overload awaits its handlers one by one in invocation order, or reversed when asked. A throwing
 * handler does not stop later ones, and if any failed, one AggregateException is thrown after all
 * have run.
 */
namespace System.Threading.Tasks
{
    using System.Collections.Generic;
    using global::System.Linq;
    using global::System.Runtime.CompilerServices;
    using Microsoft.Extensions.Logging;

    public static class Xtensions
    {
        public static bool IsTrue(
            this AsyncBoolean @this)
                => @this.Value;

        public static bool IsFalse(
            this AsyncBoolean @this)
                => @this.Value.IsFalse();

        public static async Task InvokeAsync(
            this AsyncEventHandler @this,
            object sender,
            EventArgs arguments)
        {
            // A null delegate means there are no subscribers, so nothing runs and nothing is
            // thrown.
            if (@this.IsNull()) return;

            // Splitting the multicast delegate lets each handler's task be awaited; invoking the
            // delegate itself would return only the last handler's task.
            var individualHandlers = @this.GetInvocationList();

            List<Exception>? exceptions = null;

            // Handlers run one at a time: each starts only after the previous handler's task has
            // finished.
            foreach (AsyncEventHandler item in individualHandlers)
            {
                try
                {
                    await item(sender, arguments).ConfigureAwait(false);
                }
                catch (Exception error)
                {
                    // The list is created only on the first failure, so a run with no errors
                    // allocates none.
                    if (exceptions is null) exceptions = new List<Exception>(2);
                    exceptions.Add(error);
                }
            }

            // Example: of three handlers, if the first and third throw, the second still runs and
            // the AggregateException holds the two exceptions in invocation order.
            if (exceptions.IsNotNull()) throw new AggregateException(exceptions);
        }

        public static async Task InvokeAsync<TEventArgs>(
            this AsyncEventHandler<TEventArgs> @this,
            object sender,
            TEventArgs arguments)
        {
            if (@this.IsNull()) return;

            // Same sequential, collect-then-throw flow as the non-generic overload, with typed
            // arguments.
            var individualHandlers = @this.GetInvocationList();

            List<Exception>? exceptions = null;

            foreach (AsyncEventHandler<TEventArgs> item in individualHandlers)
            {
                try
                {
                    await item(sender, arguments).ConfigureAwait(false);
                }
                catch (Exception error)
                {
                    if (exceptions is null) exceptions = new List<Exception>(2);
                    exceptions.Add(error);
                }
            }

            if (exceptions.IsNotNull()) throw new AggregateException(exceptions);
        }

        public static CancellationToken GetValueOrNone(
            this CancellationToken? @this)
                => @this ?? CancellationToken.None;

        public static Task WhenCanceled(this CancellationToken @this)
        {
            // An already-canceled token gives a completed task at once, with no registration.
            if (@this.IsCancellationRequested) return Task.CompletedTask;

            // If the token is never canceled, as with CancellationToken.None, the returned task
            // never completes.
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // Completes with a result rather than as canceled, so awaiting the task never throws
            // and callers such as Task.WhenAny simply see it finish.
            @this.Register(state => ((TaskCompletionSource<bool>)state).SetResult(true), taskCompletionSource);

            return taskCompletionSource.Task;
        }

        public static async Task InvokeAsync(this Func<Task> @this, bool reverseOrderOfInvocation = false)
        {
            if (@this.IsNull()) return;

            // ToList copies the invocation list so that it can be reversed in place.
            var individualHandlers = @this.GetInvocationList().ToList();

            // Example: handlers A, B and C added in that order run as C, B, A when reverse is
            // requested.
            if (reverseOrderOfInvocation) individualHandlers.Reverse();

            List<Exception>? exceptions = null;

            foreach (Func<Task> item in individualHandlers)
            {
                try
                {
                    await item().ConfigureAwait(false);
                }
                catch (Exception error)
                {
                    if (exceptions is null) exceptions = new List<Exception>(2);
                    exceptions.Add(error);
                }
            }

            if (exceptions.IsNotNull()) throw new AggregateException(exceptions);
        }

        public static async Task InvokeAsync<TArg>(
            this Func<TArg, Task> @this,
            TArg arg,
            bool reverseOrderOfInvocation = false)
        {
            if (@this.IsNull()) return;

            var individualHandlers = @this.GetInvocationList().ToList();

            if (reverseOrderOfInvocation) individualHandlers.Reverse();

            List<Exception>? exceptions = null;

            foreach (Func<TArg, Task> item in individualHandlers)
            {
                try
                {
                    await item(arg).ConfigureAwait(false);
                }
                catch (Exception error)
                {
                    if (exceptions is null) exceptions = new List<Exception>(2);
                    exceptions.Add(error);
                }
            }

            if (exceptions.IsNotNull()) throw new AggregateException(exceptions);
        }

        public static async ValueTask InvokeAsync(this Func<ValueTask> @this, bool reverseOrderOfInvocation = false)
        {
            if (@this.IsNull()) return;

            // The ValueTask overloads follow the same order and error collection as the Task ones;
            // each handler's ValueTask is awaited once.
            var individualHandlers = @this.GetInvocationList().ToList();

            if (reverseOrderOfInvocation) individualHandlers.Reverse();

            List<Exception>? exceptions = null;

            foreach (Func<ValueTask> item in individualHandlers)
            {
                try
                {
                    await item().ConfigureAwait(false);
                }
                catch (Exception error)
                {
                    if (exceptions is null) exceptions = new List<Exception>(2);
                    exceptions.Add(error);
                }
            }

            if (exceptions.IsNotNull()) throw new AggregateException(exceptions);
        }

        public static async ValueTask InvokeAsync<TArg>(
            this Func<TArg, ValueTask> @this,
            TArg arg,
            bool reverseOrderOfInvocation = false)
        {
            if (@this.IsNull()) return;

            var individualHandlers = @this.GetInvocationList().ToList();

            if (reverseOrderOfInvocation) individualHandlers.Reverse();

            List<Exception>? exceptions = null;

            foreach (Func<TArg, ValueTask> item in individualHandlers)
            {
                try
                {
                    await item(arg).ConfigureAwait(false);
                }
                catch (Exception error)
                {
                    if (exceptions is null) exceptions = new List<Exception>(2);
                    exceptions.Add(error);
                }
            }

            if (exceptions.IsNotNull()) throw new AggregateException(exceptions);
        }

        /// <summary>
        /// Calls selector for every item before awaiting any, so the tasks run concurrently.
        /// WhenAll keeps results in source order, and if some fail, the await rethrows the first
        /// exception.
        /// </summary>
        public static async Task<IEnumerable<TResult>> SelectAsync<TSource, TResult>(
            this IEnumerable<TSource> @this,
            Func<TSource, Task<TResult>> selector)
                => await Task.WhenAll(@this.Select(async x => await selector(x).ConfigureAwait(false)))
                    .ConfigureAwait(false);

        /// <summary>
        /// Awaits the sequence task and copies its items into a new list.
        /// </summary>
        public static async Task<List<TResult>> ToList<TResult>(
            this Task<IEnumerable<TResult>> @this)
                => (await @this.ConfigureAwait(false)).ToList();

        public static Task<Task<TResult>> WhenAny<TResult>(
            this IEnumerable<Task<TResult>> @this)
                => Task.WhenAny(@this);

        public static Task<TResult[]> WhenAll<TResult>(
            this IEnumerable<Task<TResult>> @this)
                => Task.WhenAll(@this);

        public static Task<Task> WhenAny(
            this IEnumerable<Task> @this)
                => Task.WhenAny(@this);

        public static Task WhenAll(
            this IEnumerable<Task> @this)
                => Task.WhenAll(@this);

        /// <summary>
        /// Returns the array index of the first task to complete; the sequence is enumerated once,
        /// so the index follows enumeration order.
        /// </summary>
        public static int WaitAny<TResult>(
            this IEnumerable<Task<TResult>> @this)
        {
            // Task<TResult>[] converts to Task[] through array covariance.
            Task[] array = @this.ToArray();

            return Task.WaitAny(array);
        }

        /// <summary>
        /// Blocks the calling thread; faults and cancellations surface as one AggregateException.
        /// </summary>
        public static void WaitAll<TResult>(
            this IEnumerable<Task<TResult>> @this)
        {
            Task[] array = @this.ToArray();

            Task.WaitAll(array);
        }

        public static int WaitAny(
            this IEnumerable<Task> @this)
                => Task.WaitAny(@this.ToArray());

        public static void WaitAll(
            this IEnumerable<Task> @this)
                => Task.WaitAll(@this.ToArray());

        /// <summary>
        /// Waits for the task to complete, unless the task is cancelled.
        /// </summary>
        public static async Task WaitWithoutOperationCancelledException(this Task @this)
        {
            // A canceled task throws TaskCanceledException, which derives from
            // OperationCanceledException, so it ends quietly here; any other exception still
            // propagates.
            try
            {
                await @this.ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Ignore
            }
        }

        /// <summary>
        /// Waits for the task to complete, unless the task is cancelled.
        /// </summary>
        public static async Task<T> WaitWithoutOperationCancelledException<T>(this Task<T> @this)
        {
            try
            {
                // On cancellation the caller gets default(T), which cannot be told apart from a
                // real default result.
                return await @this.ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Ignore
                return default!;
            }
        }

        /// <summary>
        /// Has no body: the call only marks a task as deliberately not awaited, and nothing
        /// observes its outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void NoWait(this Task a)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void NoWait<T>(this Task<T> a)
        {
        }

        /// <summary>
        /// Attaches a continuation that runs only when the task faults, and returns that
        /// continuation.
        /// </summary>
        public static Task LogExceptions(this Task @this, Microsoft.Extensions.Logging.ILogger logger)
            => @this.ContinueWith(task =>
                {
                    try
                    {
                        var x = task.Exception!;
                        // Flatten merges nested aggregates, and Handle rethrows the inner
                        // exceptions that are not OperationCanceledException as a new
                        // AggregateException, which is then logged; a fault made only of
                        // cancellations logs nothing.
                        x.Flatten().Handle(x => x is OperationCanceledException);
                    }
                    catch (Exception exc)
                    {
                        // With a null logger the failure is dropped.
                        logger?.LogError(exc, "exception in unawaited task");
                    }
                },
                TaskContinuationOptions.OnlyOnFaulted);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void NoWait(
            this Task @this,
            Microsoft.Extensions.Logging.ILogger logger)
        {
            // Without a logger no continuation is attached, so this acts like the plain NoWait.
            if (logger.IsNotNull()) LogExceptions(@this, logger);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void NoWait<T>(
            this Task<T> @this,
            Microsoft.Extensions.Logging.ILogger logger)
        {
            if (logger.IsNotNull()) LogExceptions(@this, logger);
        }

        public static void NoWait(this ValueTask a)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void NoWait<T>(this ValueTask<T> a)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void NoWait(
            this ValueTask @this,
            Microsoft.Extensions.Logging.ILogger logger)
        {
            // AsTask turns the ValueTask into a Task so that a continuation can be attached to it.
            if (logger.IsNotNull()) LogExceptions(@this.AsTask(), logger);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void NoWait<T>(
            this ValueTask<T> @this,
            Microsoft.Extensions.Logging.ILogger logger)
        {
            if (logger.IsNotNull()) LogExceptions(@this.AsTask(), logger);
        }

        public static async Task<T?> WithTimeout<T>(
            this Task<T> @this,
            TimeSpan timeout,
            CancellationToken cancellationToken = default,
            Action<Task<T>>? onTimeout = null)
        {
            Task whatHappened = null!;

            // The token cancels only the timer, never the task itself.
            var timeoutTask = Task.Delay(timeout, cancellationToken);

            try
            {
                // WhenAny does not throw when a member is canceled; it returns that member, so a
                // canceled timer comes back as whatHappened.
                whatHappened = await Task.WhenAny(@this, timeoutTask).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }

            if (whatHappened == @this)
            {
                // Awaiting the winning task yields its result or rethrows its exception.
                return await @this.ConfigureAwait(false);
            }

            // onTimeout gets the still-running task only on a real timeout, not on cancellation;
            // in both cases the caller gets default. Example: a 1s timeout on a task needing 3s
            // returns default after about 1s while the task keeps running.
            if (timeoutTask.IsCanceled.IsFalse()) onTimeout?.Invoke(@this);

            return default;
        }

        public static async Task WithTimeout(
            this Task @this,
            TimeSpan timeout,
            CancellationToken cancellationToken = default,
            Action<Task>? onTimeout = null)
        {
            Task whatHappened = null!;

            var timeoutTask = Task.Delay(timeout, cancellationToken);

            try
            {
                whatHappened = await Task.WhenAny(@this, timeoutTask).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }

            // The task's own result or fault is not observed here; onTimeout runs only when the
            // timer won without being canceled.
            if (whatHappened == timeoutTask && timeoutTask.IsCanceled.IsFalse()) onTimeout?.Invoke(@this);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Task<T> ToTaskResult<T>(this T @this)
            => Task.FromResult(@this);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ValueTask<T> ToValueTaskResult<T>(this T @this)
            => new ValueTask<T>(@this);

        public static async Task<T> WithCancellation<T>(
            this Task<T> task,
            CancellationToken cancellationToken)
        {
            // Used only as a signal that the token fired; its bool value is never read.
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // Call .Dispose() when the operation completes successfully
            // to avoid potential leaks and performance issues
            using (cancellationToken.Register(static s => ((TaskCompletionSource<bool>)s!).TrySetResult(true),
                taskCompletionSource))
            {
                // If the token wins the race, the caller gets OperationCanceledException while the
                // task keeps running.
                if (task != await Task.WhenAny(task, taskCompletionSource.Task).ConfigureAwait(false))
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }

            // Reaching here means the task finished first; unlike an await, Result returns its
            // value or throws its fault wrapped in AggregateException.
            return task.Result;
        }

        /// <summary>
        /// These overloads await the result, then apply the synchronous check of the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<bool> IsTrue(
            this Task<bool> @this)
                => (await @this.ConfigureAwait(false)).IsTrue();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<bool> IsTrue(
            this ConfiguredTaskAwaitable<bool> @this)
                => (await @this).IsTrue();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<bool> IsFalse(
            this Task<bool> @this)
                => (await @this.ConfigureAwait(false)).IsFalse();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<bool> IsFalse(
            this ConfiguredTaskAwaitable<bool> @this)
                => (await @this).IsFalse();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<bool> IsNull<T>(
            this Task<T?> @this)
                => (await @this.ConfigureAwait(false)).IsNull();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<bool> IsNull<T>(
            this ConfiguredTaskAwaitable<T?> @this)
                => (await @this).IsNull();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<bool> IsNotNull<T>(
            this Task<T?> @this)
                => (await @this.ConfigureAwait(false)).IsNotNull();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static async Task<bool> IsNotNull<T>(
            this ConfiguredTaskAwaitable<T?> @this)
                => (await @this).IsNotNull();

        /// <summary>
        /// Unlike WhenCanceled, the returned task ends canceled, so awaiting it throws
        /// TaskCanceledException; an already-canceled token instead gives a completed task that
        /// does not throw.
        /// </summary>
        public static Task AsTask(this CancellationToken @this)
        {
            if (@this.IsCancellationRequested) return Task.CompletedTask;

            var taskCompletionSource = new TaskCompletionSource<object?>();

            @this.Register(() => taskCompletionSource.TrySetCanceled(@this), useSynchronizationContext: false);

            return taskCompletionSource.Task;
        }

        public static Task<bool> ToTask(this WaitHandle @this, TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            // WaitOne(0) polls without blocking; an already-signaled handle yields true even when
            // the token is canceled.
            if (@this.WaitOne(0)) return true.ToTaskResult();
            // A zero timeout with the handle unsignaled yields false at once, before the token is
            // checked.
            if (timeout == TimeSpan.Zero) return false.ToTaskResult();
            // When the handle is unsignaled and the timeout nonzero, a canceled token returns an
            // already-canceled task without registering anything.
            if (cancellationToken.IsCancellationRequested) return Task.FromCanceled<bool>(cancellationToken);
            return InternalToTask(@this, timeout, cancellationToken);
        }

        private static async Task<bool> InternalToTask(WaitHandle @this, TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            // Both registrations live only until the awaited result arrives; if the token fires
            // first, the await throws TaskCanceledException.
            using (new ThreadPoolRegistration(@this, timeout ?? Timeout.InfiniteTimeSpan, taskCompletionSource))
            using (cancellationToken.Register(static state => ((TaskCompletionSource<bool>)state!).TrySetCanceled(), taskCompletionSource,
                    useSynchronizationContext: false))
            {
                return await taskCompletionSource.Task.ConfigureAwait(false);
            }
        }
    }
}
