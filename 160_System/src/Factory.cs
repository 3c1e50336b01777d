/*
 * Wraps a Func<T> as an IFactory<T>; each Create call invokes the delegate again.
 */
namespace System
{
    public static class Factory
    {
        public static IFactory<T> Create<T>(Func<T> factory) => new Factory<T>(factory);
    }

    public class Factory<T> : IFactory<T>
    {
        readonly Func<T> _factory;

        public Factory(Func<T> factory) => _factory = factory;

        public T Create() => _factory.Invoke();
    }
}
