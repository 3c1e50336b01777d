/*
 * Declares the driver's storage contracts: a root repository exposing the system store, and a
 * generic store whose lookups and removals take expression trees that an implementation can
 * translate into queries.
 */
using System.Linq.Expressions;

namespace dralaria.driver.norrinix2.module.services.repository;

public interface INorrinix2Repository
{
    INorrinix2SystemRepository SystemRepository { get; }
}

/// <summary>
/// Stores the driver's own record of each connected server.
/// </summary>
public interface INorrinix2SystemRepository : INorrinix2Repository<Norrinix2System>;

public interface INorrinix2Repository<TData>
{
    public abstract ValueTask<TData> Get(Expression<Func<TData, bool>> predicate, CancellationToken token);
    public abstract ValueTask Update(TData data, CancellationToken token);
    public abstract ValueTask Remove(TData data, CancellationToken token);
    /// <summary>
    /// Removal works on one item, a collection, or every match of a predicate, while Clear empties
    /// the store.
    /// </summary>
    public abstract ValueTask Remove(ICollection<TData> data, CancellationToken token);
    public abstract ValueTask Remove(Expression<Func<TData, bool>> predicate, CancellationToken token);
    public abstract ValueTask Clear(CancellationToken token);
}
