/*
 * Streams device events as an async sequence until the token cancels.
 */
using dralaria.driver.rubezh_08.module.services.api.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IEventApi
{
    IAsyncEnumerable<Event> GetEvents(CancellationToken token);
}
