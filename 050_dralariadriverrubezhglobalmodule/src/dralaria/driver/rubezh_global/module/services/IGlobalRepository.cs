/*
 * Persists Rubezh server records and reads or writes the UTC event-key time kept per server, all
 * asynchronously with cancellation.
 */
using dralaria.driver.rubezh_global.module.models.db;

namespace dralaria.driver.rubezh_global.module.services;

public interface IGlobalRepository: IDisposable
{
    ValueTask UpdateRubezhServer(RubezhServer server, CancellationToken token);
    ValueTask<DateTime> GetEventKeyUtc(RubezhServer server, CancellationToken token);
    ValueTask SetEventKeyUtc(RubezhServer server, DateTime dateTime, CancellationToken token);
}
