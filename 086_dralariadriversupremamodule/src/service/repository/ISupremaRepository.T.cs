/*
 * Generic storage contract for one data type: lookup by predicate, update, removal in three forms,
 * full clear and initialization. Every operation is asynchronous through ValueTask and takes a
 * CancellationToken.
 */
using System.Linq.Expressions;

namespace dralaria.driver.suprema.module.service.repository;

public interface ISupremaRepository<TData>
{
    /// <summary>
    /// The predicate is an expression tree rather than a delegate, so an implementation can inspect
    /// it as well as evaluate it.
    /// </summary>
    public ValueTask<TData> Get(Expression<Func<TData, bool>> predicate, CancellationToken token);

    public ValueTask Update(TData data, CancellationToken token);

    public ValueTask Remove(TData data, CancellationToken token);

    /// <summary>
    /// Removal accepts a single item, a collection or a predicate.
    /// </summary>
    public ValueTask Remove(ICollection<TData> data, CancellationToken token);

    public ValueTask Remove(Expression<Func<TData, bool>> predicate, CancellationToken token);

    public ValueTask Clear(CancellationToken token);

    public ValueTask Init(CancellationToken token);
}
