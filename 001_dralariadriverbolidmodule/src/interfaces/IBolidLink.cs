/*
 * Declares generic operations on link records of any BolidLink subtype, each returning an
 * IApiResult wrapper. Callers pick the table by passing a selector from BolidContext to a
 * DbSet<T>, so one method serves every link set.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.service;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.bolid.module.interfaces;

public interface IBolidLink
{
    /// <summary>
    /// The predicate is an expression tree rather than a delegate, so an Entity Framework Core
    /// implementation can turn it into a database query. The device id scopes the lookup.
    /// </summary>
    ValueTask<IApiResult<T>> GetLink<T>(Guid deviceId,
        Func<BolidContext, DbSet<T>> selectLinkSet,
        Expression<Func<T, bool>> predicate,
        CancellationToken token) where T : BolidLink;

    ValueTask<IApiResult<T>> UpdateLink<T>(Func<BolidContext, DbSet<T>> selectLinkSet, T link,
        CancellationToken token) where T : BolidLink;

    ValueTask<IApiResult> DeleteLink<T>(Guid deviceId,
        Func<BolidContext, DbSet<T>> selectLinkSet,
        Expression<Func<T, bool>> predicate,
        CancellationToken token) where T : BolidLink;

    ValueTask<IApiResult> DeleteAllLinks<T>(Guid deviceId,
        Func<BolidContext, DbSet<T>> selectLinkSet,
        CancellationToken token) where T : BolidLink;
}
