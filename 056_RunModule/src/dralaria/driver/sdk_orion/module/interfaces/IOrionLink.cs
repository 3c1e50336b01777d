/*
 * Declares generic data access over OrionLink entities, where each call names its table with a
 * function that picks a DbSet from an OrionContext.
 */
using Microsoft.EntityFrameworkCore;
using dralaria.driver.sdk_orion.module.models;
using dralaria.driver.sdk_orion.module.service;
using System.Linq.Expressions;

namespace dralaria.driver.sdk_orion.module.interfaces {
    public interface IOrionLink {
        /// <summary>
        /// Predicates are expression trees rather than delegates, so Entity Framework Core can
        /// translate them into the database query.
        /// </summary>
        ValueTask<T> GetLink<T>(Guid deviceId, Func<OrionContext, DbSet<T>> selectLinkSet, Expression<Func<T, bool>> predicate, CancellationToken token)
            where T : OrionLink;
        ValueTask<T> UpdateLink<T>(Func<OrionContext, DbSet<T>> selectLinkSet, T link, CancellationToken token)
            where T : OrionLink;
        ValueTask DeleteLink<T>(Guid deviceId, Func<OrionContext, DbSet<T>> selectLinkSet, Expression<Func<T, bool>> predicate, CancellationToken token)
            where T : OrionLink;
        ValueTask DeleteAllLinks<T>(Guid deviceId, Func<OrionContext, DbSet<T>> selectLinkSet, CancellationToken token)
            where T : OrionLink;
    }
}
