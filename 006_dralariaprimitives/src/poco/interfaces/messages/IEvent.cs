/*
 * Message tied to a named unit, with occurrence time, event kind and mutable flags.
 */
using System;

namespace dralaria.primitives.poco.interfaces.messages;

public interface IEvent : IMessage
{
    public string UnitName { get; }
    public string Uid { get; }
    public string InternalType { get; }
    public DateTime WasOccurred { get; }
    public EventType Type { get; }

    public IEventFlags EventFlags { get; }
}
