/*
 * Runs a synchronous or task-returning factory on the thread pool the first time the instance is
 * awaited or Value is read, and hands every caller the same task; Value blocks on it.
 */
namespace System.Threading.Tasks
{
    using global::System.Runtime.CompilerServices;

    public class AsyncLazy<T> : Disposable
    {
        private readonly Lazy<Task<T>> _value;

        public AsyncLazy(Func<T> factory)
        {
            _value = new Lazy<Task<T>>(() => Task.Run(factory));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && IsValueCreated) Value.As<IDisposable>()?.Dispose();
        }

        public AsyncLazy(Func<Task<T>> factory)
        {
            _value = new Lazy<Task<T>>(() => Task.Run(factory));
        }

        public TaskAwaiter<T> GetAwaiter() => _value.Value.GetAwaiter();

        public T Value => GetAwaiter().GetResult();

        /// <summary>
        /// Checking the Lazy first keeps this from starting the factory.
        /// </summary>
        public bool IsValueCreated => _value.IsValueCreated && _value.Value.IsCompleted;
    }
}
