/*
 * A value copy of an IEvent. The copying constructor takes every positional member plus
 * InternalType and EventFlags. A record built positionally gets an empty InternalType and a new
 * EventFlags.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.perco.module.utils;

internal record struct EventRecord(string UnitName, string Uid, string FriendlyName, string Description, DateTime WasOccurred, EventType Type, string Id, DateTime WasCreated, ISettings Settings, Guid ModelUID)
    : IEvent
{
    public EventRecord(IEvent e) : this(e.UnitName, e.Uid, e.FriendlyName, e.Description, e.WasOccurred, e.Type, e.Id, e.WasCreated, e.Settings, e.ModelUID)
    {
        InternalType = e.InternalType;
        EventFlags = e.EventFlags;
    }

    public string InternalType { get; init; } = "";

    public IEventFlags EventFlags { get; init; } = new EventFlags();
}
