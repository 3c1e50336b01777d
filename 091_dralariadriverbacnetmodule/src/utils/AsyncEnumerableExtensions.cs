/*
 * Adapts an ordinary sequence to IAsyncEnumerable so that code which awaits items can consume it.
 * Each step calls the wrapped enumerator's MoveNext synchronously and returns an already-completed
 * result.
 */
namespace dralaria.driver.bacnet.module.utils;

public static class AsyncEnumerableExtensions
{
    public static IAsyncEnumerable<T> ToAsyncEnumerable<T>(this IEnumerable<T> enumerable)
    {
        return new SynchronousAsyncEnumerable<T>(enumerable);
    }

    private class SynchronousAsyncEnumerable<T> : IAsyncEnumerable<T>
    {
        private readonly IEnumerable<T> _enumerable;

        public SynchronousAsyncEnumerable(IEnumerable<T> enumerable)
        {
            _enumerable = enumerable;
        }

        public IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default)
        {
            // A new enumerator is taken on each call, so the sequence can be iterated more than
            // once if its source allows it.
            return new SynchronousAsyncEnumerator<T>(_enumerable.GetEnumerator());
        }
    }

    private class SynchronousAsyncEnumerator<T> : IAsyncEnumerator<T>
    {
        private readonly IEnumerator<T> _enumerator;

        public SynchronousAsyncEnumerator(IEnumerator<T> enumerator)
        {
            _enumerator = enumerator;
        }

        public T Current => _enumerator.Current;

        public ValueTask DisposeAsync() => new ValueTask(Task.CompletedTask);
        public ValueTask<bool> MoveNextAsync() => new ValueTask<bool>(Task.FromResult(_enumerator.MoveNext()));
    }
}
