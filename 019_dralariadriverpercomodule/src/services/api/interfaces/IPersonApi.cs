/*
 * Manages users on a device. WriteUsers takes person and time-zone streams for given access points
 * and yields float results. Other calls create or delete a single user, or clear weeks, days or
 * all users.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.api.models;

namespace dralaria.driver.perco.module.services.api.interfaces;

public interface IPersonApi : IPartialApi
{
    IAsyncEnumerable<ApiResult<float>> WriteUsers(IAsyncEnumerable<Person> personStream,
        IAsyncEnumerable<Timezone> timezonesStream,
        IEnumerable<IAccessPoint> accessPoints, CancellationToken token);


    Task<ApiResult> CreateUser(Person user, IEnumerable<IAccessPoint> execs, CancellationToken token);

    Task<ApiResult> DeleteUser(Person user, CancellationToken token);

    Task<ApiResult> ClearWeeks(CancellationToken token);

    Task<ApiResult> ClearDays(CancellationToken token);

	Task<ApiResult> ClearUsers(CancellationToken token);
}
