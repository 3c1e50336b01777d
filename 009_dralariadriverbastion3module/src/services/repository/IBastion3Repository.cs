/*
 * Declares the storage contracts for systems and their links. One aggregate exposes a system
 * repository and typed link repositories. Every link lookup is scoped by a system Uid, because
 * inner and outer ids are unique only within one system.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace dralaria.driver.bastion3.module.services.repository
{
    public interface IBastion3Repository
    {
        IBastion3SystemRepository SystemRepository { get; }
        IBastionLinkRepository<BastionPersonLink> PersonLinks { get; }
        IBastionLinkRepository<BastionCardLink> CardLinks { get; }
        IBastionLinkRepository<BastionPassLink> PassLinks { get; }
    }
    
    public interface IBastion3SystemRepository
    {
        ValueTask<Bastion3System> Get(Expression<Func<Bastion3System, bool>> predicate, CancellationToken token);
        ValueTask Update(Bastion3System data, CancellationToken token);
        ValueTask Remove(Bastion3System data, CancellationToken token);
        ValueTask Clear(CancellationToken token);
    }
    
    /// <summary>
    /// Both single lookups return null when no link matches. GetByInnerIds returns a list of the
    /// links it finds for the given inner ids, and DeleteByInnerIds removes links by those same
    /// keys.
    /// </summary>
    public interface IBastionLinkRepository<T> where T : BastionLink
    {
        ValueTask<T?> GetByInnerId(string systemUid, string innerId, CancellationToken token);
        ValueTask<T?> GetByOuterId(string systemUid, int outerId, CancellationToken token);
        ValueTask<List<T>> GetByInnerIds(string systemUid, IEnumerable<string> innerIds, CancellationToken token);
        ValueTask AddOrUpdateRange(IEnumerable<T> links, CancellationToken token);
        ValueTask DeleteByInnerIds(string systemUid, IEnumerable<string> innerIds, CancellationToken token);
    }
}
