/*
 * Async storage for devices and time zones, where each is fetched by Guid or by a predicate and
 * written back with an update call, all cancellable by token.
 */
using System.Linq.Expressions;
using dralaria.driver.perco.module.api.models;

namespace dralaria.driver.perco.module.services.perco;
public interface IPercoRepository
{
   ValueTask<PercoDevice> GetDevice(Guid id, CancellationToken token);

   /// <summary>
   /// The predicate is an expression tree rather than a delegate, so an implementation can
   /// translate it into a query.
   /// </summary>
   ValueTask<PercoDevice> GetDevice(Expression<Func<PercoDevice, bool>> predicate, CancellationToken token);

   ValueTask UpdateDevice(PercoDevice percoDevice, CancellationToken token);

   ValueTask<PercoTimeZone> GetTimeZone(Guid id, CancellationToken token);

   ValueTask<PercoTimeZone> GetTimeZone(Expression<Func<PercoTimeZone, bool>> predicate, CancellationToken token);

   ValueTask UpdateTimeZone(PercoTimeZone percoDevice, CancellationToken token);
}
