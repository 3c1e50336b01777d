/*
 * Configuration contract for a Perco device. It sets the clock and writes setup for executors,
 * readers, zones, trains, inputs, outputs, alarm generators and verify settings. It also sets the
 * card format and the area readers, and turns the web interface on or off. The argument types
 * choose the Setup overload. Overloads that take a reader pair a device with that reader, and
 * three of them also take a string[][] of verifies. Every call returns a task of ApiResult, and
 * the token defaults, so callers may leave it out.
 */
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.interfaces.resource;

namespace dralaria.driver.perco.module.api.interfaces;

public interface IConfigApi : IPartialApi {
    Task<ApiResult> SetTime(DateTime dt, CancellationToken token = default);
    Task<ApiResult> Setup(IExecutorConfig executor, IReader reader, CancellationToken token = default);
    Task<ApiResult> Setup(IAlcobaryer alcobaryer, IReader reader, string[][] verifies, CancellationToken token = default);
    Task<ApiResult> Setup(IExternalDevice externalDevice, IReader reader, string[][] verifies, CancellationToken token = default);
    Task<ApiResult> Setup(IRemoteController remoteController, IReader reader, string[][] verifies, CancellationToken token = default);
    Task<ApiResult> Setup(IAlarmGen alarmGen, CancellationToken token = default);
    Task<ApiResult> SetupArea(IEnumerable<IReader> readers, CancellationToken token = default);
    /// <summary>
    /// TypeCard here is the model enum: Simple, W26 or Universal, with values 0 to 2.
    /// </summary>
    Task<ApiResult> SetupFormatCard(TypeCard formatCard, CancellationToken token = default);
    Task<ApiResult> Setup(IExecutorConfig executor, CancellationToken token = default);
    Task<ApiResult> Setup(IReader reader, CancellationToken token = default);
    Task<ApiResult> Setup(ITrain train, CancellationToken token = default);
    Task<ApiResult> Setup(IInput input, CancellationToken token = default);
    Task<ApiResult> Setup(IOutput input, CancellationToken token = default);
    Task<ApiResult> Setup(IVerifyConfig verifyApi, CancellationToken token = default);
    Task<ApiResult> Setup(IZone zone, CancellationToken token = default);
    Task<ApiResult> EnableWebUI(CancellationToken token = default);
    Task<ApiResult> DisableWebUI(CancellationToken token = default);
}
