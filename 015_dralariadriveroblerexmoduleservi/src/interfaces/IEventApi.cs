/*
 * Streams Event items for a root IUnit; callers consume it with await foreach and stop it through
 * the token.
 */
using System.Collections.Generic;
using System.Threading;
using dralaria.driver.oblerex.module.services.api.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.oblerex.module.services.api.interfaces;

public interface IEventApi
{
    IAsyncEnumerable<Event> GetEvents(IUnit root, CancellationToken token);
}
