/*
 * Keeps the most recent event for each Id in a thread-safe dictionary; Update inserts a new Id or
 * overwrites the earlier event with the same Id.
 */
using dralaria.primitives.poco.interfaces.messages;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.primitives.poco
{
    internal class IxrarenCurrentEvents : interfaces.ICurrentEvents
    {
        /// <summary>
        /// ToList builds a new list, so callers get a snapshot that later updates do not change.
        /// </summary>
        public IReadOnlyCollection<IEvent> CurrentEventCollection => _lastEvents.Values.ToList();

        public void Update(IEvent @event)
        {
            _lastEvents.AddOrUpdate(@event.Id, @event, (_, _) => @event);
        }

        private ConcurrentDictionary<string, IEvent> _lastEvents = new ConcurrentDictionary<string, IEvent>();
    }
}
