/*
 * Stores devices and their branches. Both can be fetched by Guid or by an expression predicate,
 * which a LINQ provider can translate into a query rather than run in memory. GetDeviceBranches
 * streams the branches of one device, and the two Update methods save changes.
 */
namespace dralaria.driver.solderel.module.interfaces;

using dralaria.driver.solderel.module.api.models;
using System.Linq.Expressions;

public interface IIDCubeRepository
{
    ValueTask<SoldeRelDevice> GetDevice(Guid id, CancellationToken token);
    ValueTask<SoldeRelDevice> GetDevice(Expression<Func<SoldeRelDevice, bool>> predicate, CancellationToken token);
    ValueTask UpdateDevice(SoldeRelDevice device, CancellationToken token);
    ValueTask<SoldeRelBranch> GetBranch(Guid id, CancellationToken token);
    ValueTask<SoldeRelBranch> GetBranch(Expression<Func<SoldeRelBranch, bool>> predicate, CancellationToken token);
    IAsyncEnumerable<SoldeRelBranch> GetDeviceBranches(SoldeRelDevice device, CancellationToken token);
    ValueTask UpdateBranch(SoldeRelBranch branch, CancellationToken token);
}
