/*
 * Streams device events as an async sequence of EventOutput, stopped through the token.
 */
using dralaria.driver.perco.module.services.api.models;

namespace dralaria.driver.perco.module.services.api.interfaces;

public interface IEventApi : IPartialApi
{
    IAsyncEnumerable<EventOutput> GetEvent(CancellationToken token);
}
