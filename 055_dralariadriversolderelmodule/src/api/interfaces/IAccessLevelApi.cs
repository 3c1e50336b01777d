/*
 * Contract for assigning a person's access groups within one branch, reported as an IApiResult.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.boilerplate.data.model;
using dralaria.driver.solderel.module.interfaces;

public interface IAccessLevelApi : IDisposable
{
    Task<IApiResult> AssignGroups(Person person, IBranch branch, CancellationToken token);
}
