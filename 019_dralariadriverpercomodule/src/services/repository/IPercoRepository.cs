/*
 * Stores device and time-zone records. Each can be fetched by Guid or by an expression predicate,
 * with a nullable result, and updated. CleanTimeZones acts on the time zones of one device id.
 */
using dralaria.driver.perco.module.services.repository.models;
using System.Linq.Expressions;

namespace dralaria.driver.perco.module.services.repository;

public interface IPercoRepository
{
    ValueTask<PercoDevice?> GetDevice(Guid id, CancellationToken token);
    ValueTask<PercoDevice?> GetDevice(Expression<Func<PercoDevice, bool>> predicate, CancellationToken token);
    ValueTask UpdateDevice(PercoDevice percoDevice, CancellationToken token);

    ValueTask<PercoTimeZone?> GetTimeZone(Guid id, CancellationToken token);
    ValueTask<PercoTimeZone?> GetTimeZone(Expression<Func<PercoTimeZone, bool>> predicate, CancellationToken token);
    ValueTask UpdateTimeZone(PercoTimeZone percoDevice, CancellationToken token);
    ValueTask CleanTimeZones(Guid deviceId, CancellationToken token);
}
