/*
 * Supplies events as an asynchronous stream, starting from the given root unit.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.driver.solderel.module.api.models;
using dralaria.primitives.poco.interfaces;

public interface IEventApi : IDisposable
{
    IAsyncEnumerable<SoldeRelEvent> GetEvents(IUnit root, CancellationToken token);
}
