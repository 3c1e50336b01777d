/*
 * Streams events as UnitEvent<object> values for the given root unit.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.api.interfaces;
public interface IEventApi
{
    IAsyncEnumerable<UnitEvent<object>> ProcessEvents(IUnit root, CancellationToken token);
}
