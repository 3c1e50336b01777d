using dralaria.driver.satel_ethma.module.impl.Constants;
using dralaria.driver.satel_ethma.module.impl.Enums;
using dralaria.driver.satel_ethma.module.impl.Model.ControlEntities;
using dralaria.driver.satel_ethma.module.impl.Publisher;

namespace dralaria.driver.satel_ethma.module.impl.Emulators;

/// <summary>
/// Provides methods for emulating events.
/// </summary>
internal class EventsEmulator
{
    /// <summary>
    /// The object used for locking the EventsEmulator instance to control access and ensure thread-safe operations.
    /// This is a static readonly variable.
    /// </summary>
    private static readonly object syncLock = new object();

    /// <summary>
    /// Represents an instance of the MessagePublisher class used for publishing events.
    /// </summary>
    private static MessagePublisher _publisher = MessagePublisher.Instance();

    /// <summary>
    /// Represents an instance of the EventsEmulator class.
    /// </summary>
    private static EventsEmulator? _instance = null;

    /// <summary>
    /// Gets the name of the event corresponding to the given state result.
    /// </summary>
    /// <param name="stateResult">The state result for which to get the event name.</param>
    /// <returns>The name of the event corresponding to the given state result, or an empty string if no event name is found.</returns>
    private string GetEventName(IOStateEnum stateResult)
    {
        // An unmapped state yields an empty event name, which is still published.
        if (EventNamesConst.eventNames.TryGetValue(stateResult, out string eventName))
        {
            return eventName;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Gets the instance of the EventsEmulator class.
    /// </summary>
    /// <returns>The instance of the EventsEmulator class.</returns>
    public static EventsEmulator GetInstance()
    {
        // Lazy singleton creation under a lock, so concurrent first callers share one instance.
        lock (syncLock)
        {
            if (_instance == null)
            {
                _instance = new EventsEmulator();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Emulates an IO event for the specified entity by publishing an event message to the event publisher.
    /// </summary>
    /// <param name="entity">The entity for which to emulate the IO event.</param>
    /// <param name="stateResult">The state result of the IO event.</param>
    /// <param name="description">Optional. The description of the event.</param>
    public void EmulateIOEvent(EthmaIOBase entity, IOStateEnum stateResult, string description = "")
    {
        string eventName = GetEventName(stateResult);
        EventMessage eventMessage = new EventMessage(entity.Type, entity.Id, eventName, description);
        // The publish task is discarded, so publish failures are not observed here.
        _ = _publisher.PublishAsync(typeof(EventMessage), eventMessage);
    }

    /// <summary>
    /// Emulates an event by publishing an event message with the specified source type, source ID, source event, and description.
    /// </summary>
    /// <param name="sourceType">The type of the source.</param>
    /// <param name="sourceId">The ID of the source.</param>
    /// <param name="sourceEvent">The name of the source event.</param>
    /// <param name="description">The description of the event. Default value is an empty string.</param>
    public void EmulateEvent(string sourceType, string sourceId, string sourceEvent, string description = "")
    {
        EventMessage eventMessage = new EventMessage(sourceType, sourceId, sourceEvent, description);
        _ = _publisher.PublishAsync(typeof(EventMessage), eventMessage);
    }
}
