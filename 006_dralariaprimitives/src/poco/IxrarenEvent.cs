/*
 * Immutable event record whose constructor fills every property, with the event type defaulting to
 * Momentary and a missing flags object replaced by a fresh EventFlags. Record structs compare by
 * value across all fields.
 */
using System.Diagnostics.CodeAnalysis;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.primitives.poco;

readonly record struct IxrarenEvent : IEvent
{
    public string Uid { get; init; }

    public string InternalType { get; init; }

    public string UnitName { get; init; }

    public string Id { get; init; }

    public string FriendlyName { get; init; }

    public string Description { get; init; }

    public DateTime WasOccurred { get; init; }

    public DateTime WasCreated { get; init; }

    public ISettings Settings { get; init; }

    public Guid ModelUID { get; init; }

    public EventType Type { get; init; }

    public required IEventFlags EventFlags { get; init; }

    /// <summary>
    /// Tells the compiler this constructor sets the required EventFlags, so callers using it need
    /// no object initializer.
    /// </summary>
    [SetsRequiredMembers]
    public IxrarenEvent(
        string uid,
        string internalType,
        string unitName,
        string id,
        string friendlyName,
        string description,
        DateTime wasOccurred,
        DateTime wasCreated,
        ISettings settings,
        Guid modelUID,
        EventType type = EventType.Momentary,
        IEventFlags? eventFlags = null)
    {
        Uid = uid;
        InternalType = internalType;
        UnitName = unitName;
        Id = id;
        FriendlyName = friendlyName;
        Description = description;
        WasOccurred = wasOccurred;
        WasCreated = wasCreated;
        Settings = settings;
        ModelUID = modelUID;
        Type = type;
        // A null eventFlags becomes a new EventFlags with SkipDbSave false, so EventFlags is never
        // null after this constructor.
        EventFlags = eventFlags ?? new EventFlags();
    }
}
