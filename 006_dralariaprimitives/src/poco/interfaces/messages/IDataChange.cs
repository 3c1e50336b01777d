/*
 * Event carrying the old and new value of a changed T.
 */
namespace dralaria.primitives.poco.interfaces.messages;

public interface IDataChange<T> : IEvent
{
    public T OldElement { get; }
    public T NewElement { get; }
}
