/*
 * Contract for user data on the device. WriteUsers streams persons and time zones against a list
 * of access points and yields float results as an async series. The single calls create or delete
 * one user, or clear the week, day or user tables.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.interfaces.resource;

namespace dralaria.driver.perco.module.api.interfaces;

public interface IPersonApi : IPartialApi {
    IAsyncEnumerable<ApiResult<float>> WriteUsers(IAsyncEnumerable<Person> personStream, IAsyncEnumerable<Timezone> timezonesStream, IEnumerable<IAccessPoint> accessPoints, CancellationToken token);
    Task<ApiResult> CreateUser(Person user, IEnumerable<IAccessPoint> execs, CancellationToken token);
    Task<ApiResult> DeleteUser(Person user, CancellationToken token);
    Task<ApiResult> ClearWeeks(CancellationToken token);
    Task<ApiResult> ClearDays(CancellationToken token);
    Task<ApiResult> ClearUsers(CancellationToken token);
}
