/*
 * Keeps only the newest event for each Id in a concurrent dictionary; readers get an array
 * snapshot rather than a live view.
 */
#region

using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

using System.Collections.Concurrent;

#endregion

namespace SharpUtils;

public class TreeBaseCurrentEvents : ICurrentEvents
{
    public IReadOnlyCollection<IEvent> CurrentEventCollection => _lastEvents.Values.ToArray();

    public void Update(IEvent @event)
    {
        // An event with an Id already stored replaces the earlier one.
        _ = _lastEvents.AddOrUpdate(@event.Id, @event, (_, _) => @event);
    }

    private readonly ConcurrentDictionary<string, IEvent> _lastEvents = new();
}
