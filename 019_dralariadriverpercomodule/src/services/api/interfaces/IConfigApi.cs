/*
 * Writes configuration to a device: the clock, a unit with a reader and verify string rows,
 * verification for a set of executors, an executor alone, and a reboot. Every token defaults to
 * none.
 */
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.driver.perco.module.services.api.models;

namespace dralaria.driver.perco.module.services.api.interfaces;

public interface IConfigApi : IPartialApi
{
    Task<ApiResult> SetTime(DateTime dt, CancellationToken token = default);
    /// <summary>
    /// Only this executor overload defaults verifies to null; the alcobaryer, external device and
    /// remote controller overloads require it.
    /// </summary>
    Task<ApiResult> Setup(IExecutor executor, IReader reader, string[][] verifies = null, CancellationToken token = default);
    Task<ApiResult> Setup(IAlcobaryer alcobaryer, IReader reader, string[][] verifies, CancellationToken token = default);
    Task<ApiResult> Setup(IExternalDevice externalDevice, IReader reader, string[][] verifies, CancellationToken token = default);
    Task<ApiResult> Setup(IRemoteController remoteController, IReader reader, string[][] verifies, CancellationToken token = default);
    Task<ApiResult> SetupVerify(IEnumerable<IExecutor> readers, CancellationToken token = default);
    Task<ApiResult> Setup(IExecutor executor, CancellationToken token = default);
    Task<ApiResult> RebootDevice(CancellationToken token = default);
}
