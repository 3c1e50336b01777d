namespace System.Threading.Tasks
{
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// Represents a disposable resource that has an asynchronous initialization function
    /// </summary>
    public struct AwaitableDisposable<T>
        where T : IDisposable
    {
        /// <summary>
        /// Lets a using-style resource be awaited directly, forwarding to the wrapped task.
        /// </summary>
        private readonly Task<T> _task;

        public static implicit operator Task<T>(AwaitableDisposable<T> source)
            => source.AsTask();

        public AwaitableDisposable(Task<T> task)
        {
            _task = task;
        }

        /// <summary>
        /// Represents the disposable resource with asynchronous initialization
        /// </summary>
        public Task<T> AsTask() => _task;

        public TaskAwaiter<T> GetAwaiter() => _task.GetAwaiter();

        public ConfiguredTaskAwaitable<T> ConfigureAwait(bool continueOnCapturedContext)
            => _task.ConfigureAwait(continueOnCapturedContext);
    }
}
