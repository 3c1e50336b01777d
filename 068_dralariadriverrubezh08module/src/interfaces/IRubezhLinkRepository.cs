/*
 * Generic storage of link entities derived from RubezhLink. Most methods take a selector that
 * picks which DbSet of RubezhContext to work on, so one implementation serves several link tables.
 * The ushort serial scopes reads and deletes to a single device.
 */
using System.Linq.Expressions;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.db;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.rubezh_08.module.interfaces;

public interface IRubezhLinkRepository
{
    ValueTask<T> GetLink<T>(ushort serial, Func<RubezhContext, DbSet<T>> selectLinkSet,
        Expression<Func<T, bool>> predicate, CancellationToken token) where T : RubezhLink;
    ValueTask<IReadOnlyCollection<T>> GetLinks<T>(ushort serial, Func<RubezhContext, DbSet<T>> selectLinkSet, 
        CancellationToken token) where T : RubezhLink;
    /// <summary>
    /// Returns the link as stored, which may differ from the instance passed in.
    /// </summary>
    ValueTask<T> UpdateLink<T>(Func<RubezhContext, DbSet<T>> selectLinkSet, T link, CancellationToken token) where T : RubezhLink;
    ValueTask DeleteLink<T>(ushort serial, Func<RubezhContext, DbSet<T>> selectLinkSet,
        Expression<Func<T, bool>> predicate, CancellationToken token) where T : RubezhLink;
    ValueTask DeleteAllLinks<T>(ushort serial, Func<RubezhContext, DbSet<T>> selectLinkSet,
        CancellationToken token) where T : RubezhLink;
    /// <summary>
    /// This method takes no set selector, so the link table can only be chosen through the type
    /// argument T.
    /// </summary>
    ValueTask<ushort> NextOuterId<T>(ushort serial, CancellationToken token) where T : RubezhLink;
}
