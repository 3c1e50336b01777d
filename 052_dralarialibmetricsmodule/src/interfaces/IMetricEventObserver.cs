/*
 * Contract for accepting events asynchronously and for returning a read-only collection of events
 * for a unit id.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.lib.metrics.module.interfaces;

public interface IMetricEventObserver
{
    ValueTask OnEvent(IEvent @event, CancellationToken token);

    IReadOnlyCollection<IEvent> GetUnitEvents(string uid);
}
