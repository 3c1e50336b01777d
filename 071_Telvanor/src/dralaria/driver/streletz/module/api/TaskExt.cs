namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Extension methods for Task to support cancellation tokens.
/// </summary>
public static class TaskExt
{
    /// <summary>
    /// Adds cancellation support to a task.
    /// </summary>
    /// <param name="task">The task to add cancellation to.</param>
    /// <param name="ct">The cancellation token.</param>
    /// <returns>A task that can be cancelled.</returns>
    public static async Task WithCancellation(this Task task, CancellationToken ct)
    {
        // An already finished task is awaited directly, so no registration or completion source is
        // created and its result or exception surfaces unchanged.
        if (task.IsCompleted)
        {
            await task;
            return;
        }

        // Continuations run asynchronously so that cancelling the token does not run the awaiting
        // code inline on the thread that called Cancel.
        TaskCompletionSource<bool> tcs = new(TaskCreationOptions.RunContinuationsAsynchronously);
        using CancellationTokenRegistration registration = ct.Register(static s => ((TaskCompletionSource<bool>)s!).TrySetCanceled(), tcs);

        // Cancellation only abandons the wait; the original task keeps running and any fault it
        // raises later is not observed here.
        Task completedTask = await Task.WhenAny(task, tcs.Task);
        if (completedTask != task)
        {
            // Thrown with the caller's token so handlers can match it against the token they
            // passed in.
            throw new OperationCanceledException(ct);
        }

        // Awaiting again rethrows the task's own exception or cancellation rather than the
        // AggregateException wrapper.
        await task;
    }

    /// <summary>
    /// Adds cancellation support to a task with a result.
    /// </summary>
    /// <typeparam name="T">The type of the result.</typeparam>
    /// <param name="task">The task to add cancellation to.</param>
    /// <param name="ct">The cancellation token.</param>
    /// <returns>A task that can be cancelled.</returns>
    public static async Task<T> WithCancellation<T>(this Task<T> task, CancellationToken ct)
    {
        // The non-generic overload handles the wait and the cancellation; the second await only
        // reads the result of a task that has already finished.
        await ((Task)task).WithCancellation(ct);
        return await task;
    }
}
