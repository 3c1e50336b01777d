/*
 * Manages access levels: reading one by Bolid id, listing them as a stream of arrays, creating
 * them from a person and level under a root unit, updating, and deleting. Bulk operations return
 * async streams that yield one result per step, so a single failure does not hide the others.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.primitives.poco.interfaces;

using Person = dralaria.boilerplate.data.model.Person;
using Level = dralaria.boilerplate.data.model.Level;
using Department = dralaria.boilerplate.data.model.Department;
using AccessPoint = dralaria.boilerplate.data.model.AccessPoint;

namespace dralaria.driver.bolid.module.api.interfaces;
public interface IAccessLevelApi
{
    Task<IApiResult<TAccessLevel>> GetAccessLevel(int bolidAccessLevelId, CancellationToken token);

    IAsyncEnumerable<IApiResult<TAccessLevel[]>> GetAccessLevels(CancellationToken token);

    Task<IApiResult<TAccessLevel>> CreateAccessLevel(IUnit root, Person person, Level level, CancellationToken token);

    IAsyncEnumerable<IApiResult<TAccessLevel>> CreateAccessLevels(IUnit root, Person person, CancellationToken token);

    /// <summary>
    /// Takes an id and a callback that receives a TAccessLevel, and returns only a status.
    /// </summary>
    Task<IApiResult> UpdateAccessLevel(int id, Action<TAccessLevel> update, CancellationToken token);

    Task<IApiResult> DeleteAccessLevel(TAccessLevel accessLevel, CancellationToken token);

    Task<IApiResult> DeleteAccessLevelWithLink(TAccessLevel accessLevel, CancellationToken token);

    /// <summary>
    /// Yields one status per deletion rather than a single combined result.
    /// </summary>
    IAsyncEnumerable<IApiResult> DeleteAllAccessLevels(CancellationToken token);
}
