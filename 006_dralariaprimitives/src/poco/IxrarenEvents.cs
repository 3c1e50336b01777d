/*
 * Wraps a read-only event collection as a model that gets a new random ModelUID per instance.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.primitives.poco;

class IxrarenEvents(IReadOnlyCollection<IEvent> events) : IEvents, IIxrarenModel
{
    public IReadOnlyCollection<IEvent> EventCollection { get; } = events;

    public Guid ModelUID { get; } = Guid.NewGuid();
}
