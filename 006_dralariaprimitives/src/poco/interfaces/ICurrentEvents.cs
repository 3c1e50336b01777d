/*
 * Contract for a store that exposes the current events and accepts updates to them.
 */
using dralaria.primitives.poco.interfaces.messages;
using System.Collections.Generic;

namespace dralaria.primitives.poco.interfaces
{
    public interface ICurrentEvents
    {
        IReadOnlyCollection<IEvent> CurrentEventCollection { get; }

        void Update(IEvent @event);
    }
}
